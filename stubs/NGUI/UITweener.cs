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

    public float tweenFactor
    {
        get { return m_Factor; }
    }

    void Update()
    {
        m_Factor = duration > 0.0f ? Mathf.Clamp01(m_Factor + Time.deltaTime / duration) : 1.0f;
        OnUpdate(m_Factor);
        if (m_Factor >= 1.0f)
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

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.m_Factor = 0.0f;
        tween.duration = duration;
        tween.enabled = true;
        return tween;
    }
}
