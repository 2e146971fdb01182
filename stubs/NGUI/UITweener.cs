// Stand-in for NGUI's UITweener: moves from 0 to 1 over its duration, then calls its finish target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public OnFinished onFinished;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public float duration = 1.0f;
    private float m_Factor;
    private float m_Direction = 1.0f;

    void Update()
    {
        // The factor moves linearly, with no curve, delay or looping style, unlike NGUI, whose
        // tweens ease and can loop or ping-pong.
        m_Factor = duration > 0.0f ? Mathf.Clamp01(m_Factor + m_Direction * Time.deltaTime / duration) : (m_Direction > 0.0f ? 1.0f : 0.0f);
        OnUpdate(m_Factor);
        if (m_Direction > 0.0f ? m_Factor >= 1.0f : m_Factor <= 0.0f)
        {
            enabled = false;
            if (onFinished != null)
            {
                onFinished(this);
            }
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished, this);
            }
        }
    }

    protected abstract void OnUpdate(float factor);

    public void Play(bool forward)
    {
        m_Direction = forward ? 1.0f : -1.0f;
        enabled = true;
    }

    /// <summary>
    /// Back to the start of the current direction, with the object set to it.
    /// </summary>
    public void Reset()
    {
        m_Factor = m_Direction > 0.0f ? 0.0f : 1.0f;
        OnUpdate(m_Factor);
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.m_Factor = 0.0f;
        tween.m_Direction = 1.0f;
        tween.duration = duration;
        tween.enabled = true;
        return tween;
    }
}
