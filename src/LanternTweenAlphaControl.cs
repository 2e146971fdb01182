/*
 * Lets a lantern UI part fade itself out when the current scene's LanternScene asks it to. On
 * Start it registers with that scene, and on destroy it deregisters by its m_TweenAlphaType.
 * DoAlphaFadeOut stores a receiver and message, then tweens alpha to 0 over m_Duration seconds.
 * When the tween ends, that message is sent to the receiver.
 */
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// A lantern UI part that fades out when the lantern scene turns a page.
/// </summary>
public class LanternTweenAlphaControl : MonoBehaviour
{
    [SerializeField]
    private LanternTweenAlphaType m_TweenAlphaType = LanternTweenAlphaType.None;

    [SerializeField]
    private float m_Duration = 0.5f;

    private LanternScene m_LanternScene = null;
    private GameObject m_FinishReceiver = null;
    private string m_strFinishMessage = string.Empty;

    public LanternTweenAlphaType TweenAlphaType
    {
        get { return m_TweenAlphaType; }
    }

    void Start()
    {
        if (CSceneBehaviour.Current != null)
        {
            LanternScene lanternScene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            // m_LanternScene is stored only when registration returns true, so OnDestroy
            // deregisters only a part that was accepted.
            if (lanternScene != null && lanternScene.RegisterTweenAlphaControl(this))
            {
                m_LanternScene = lanternScene;
            }
        }
    }

    void OnDestroy()
    {
        if (m_LanternScene != null)
        {
            m_LanternScene.DeregisterTweenAlphaControl(m_TweenAlphaType);
            m_LanternScene = null;
        }
    }

    /// <summary>
    /// Fades to clear, then sends the message to the receiver.
    /// </summary>
    public void DoAlphaFadeOut(GameObject receiver, string strFinishMessage)
    {
        m_FinishReceiver = receiver;
        m_strFinishMessage = strFinishMessage;
        // The finish callback is attached after Begin returns, so the receiver and message must be
        // stored before the tween can complete.
        TweenAlpha tween = TweenAlpha.Begin(gameObject, m_Duration, 0f);
        tween.onFinished = OnFadeOutFinished;
    }

    public void ResetTweenAlpha()
    {
        TweenAlpha tween = GetComponent<TweenAlpha>();
        if (tween != null)
        {
            // Disabling the tween first stops it from overwriting the restored alpha on a later
            // update.
            tween.enabled = false;
            tween.alpha = tween.from;
        }
    }

    private void OnFadeOutFinished(UITweener tween)
    {
        if (m_FinishReceiver != null)
        {
            m_FinishReceiver.SendMessage(m_strFinishMessage, SendMessageOptions.DontRequireReceiver);
        }
    }
}
