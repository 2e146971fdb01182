using PrideLor.Client.Common;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// Base of every window; UIMgr shows and hides it.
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
}
