// Stand-in for NGUI's UITweener: moves from 0 to 1 over its duration, one frame at a time, then
// calls its finish target and turns itself off.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public OnFinished onFinished;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public float duration = 1.0f;
    private float m_Factor;
    private bool m_bForward = true;

    public float tweenFactor
    {
        get { return m_Factor; }
    }

    void Update()
    {
        float step = duration > 0.0f ? Time.deltaTime / duration : 1.0f;
        m_Factor = Mathf.Clamp01(m_bForward ? m_Factor + step : m_Factor - step);
        OnUpdate(m_Factor);
        if (m_bForward ? m_Factor >= 1.0f : m_Factor <= 0.0f)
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

    public void Reset()
    {
        m_Factor = m_bForward ? 0.0f : 1.0f;
        OnUpdate(m_Factor);
    }

    public void Play(bool forward)
    {
        m_bForward = forward;
        enabled = true;
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.m_Factor = 0.0f;
        tween.duration = duration;
        tween.enabled = true;
        return tween;
    }
}
