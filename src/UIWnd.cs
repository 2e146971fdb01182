using PrideLor.Client.Common;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// Base of every window; UIMgr shows and hides it. A window receives the server's messages.
/// </summary>
public class UIWnd : NetMonoBehaviour
{
    public UIFlag UIID { get; set; }

    public bool ReadyShow { get; set; }

    public virtual void OnShowWnd(WndData wndData)
    {
    }

    public virtual void OnHideWnd()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    /// <summary>
    /// The room windows greet a VIP with the sound of the VIP level.
    /// </summary>
    public void PlayVIPSound(bool bValid, int nLevel)
    {
        AudioClip clip = bValid && nLevel > 0 ? Resources.Load("Sound/vip_" + nLevel) as AudioClip : null;
        if (clip != null)
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            source.clip = clip;
            source.Play();
        }
    }
}
