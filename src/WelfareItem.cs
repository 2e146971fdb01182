/*
 * Shows one welfare entry in a draggable row: its icon loads asynchronously behind a loading
 * indicator and falls back to a default texture, the texture is released when the list is hidden,
 * and a click is forwarded to the welfare handler for the entry's stored type.
 */
using UnityEngine;
using PrideLor.Client.Loader;

public class WelfareItem : DragpanelItem
{
	[SerializeField]
	private UITexture m_PicIcon;
    [SerializeField]
    private GameObject m_LoadingTexture;
    [SerializeField]
    private Texture2D m_DefultIcon;
    [SerializeField]
    private UIDragPanelContents m_PanelContent;
    [SerializeField]
    private GameObject m_objState;
    [SerializeField]
    private DragablePanelItemShow m_ItemShow;

	private EWelfareType m_WelfareType;
    private string m_IconTexName = string.Empty;

    public override UIDragPanelContents DragPanelContents { get { return m_PanelContent; } }
	
    private void EnableLoadingTexture(bool isEnable)
    {
        m_LoadingTexture.SetActive(isEnable);
    }

    public void InitWelfareItem(string sName, EWelfareType type, bool state)              
    {
        m_IconTexName = sName;
        // The loading indicator stays visible until LoadFinish runs.
        EnableLoadingTexture(true);

		IconLoader.LoadTextureAsync(sName, LoadFinish);
		m_WelfareType = type;

        m_objState.gameObject.SetActive(state);
    }

    private void LoadFinish(string strKey)
    {
        Texture tex = IconLoader.GetTexture(strKey);
        // A missing texture for the key falls back to the default icon rather than leaving the
        // slot blank.
        if (tex != null)
        {
            SetWelfareTex(tex);
        }
        else
        {
            SetWelfareTex(m_DefultIcon);
        }
        EnableLoadingTexture(false);
    }

    private void SetWelfareTex(Texture welfareTex)
    {
        m_PicIcon.mainTexture = welfareTex;
    }

    public void ReleaseWelfareTex()
    {
        // The name is cleared after release, so a second call, or a call on an item that was never
        // initialised, does nothing.
        if (!string.IsNullOrEmpty(m_IconTexName))
        {
            // Passes the same name and callback that InitWelfareItem registered.
            IconLoader.ReleaseTexture(m_IconTexName, LoadFinish);
            SetWelfareTex(m_DefultIcon);
            m_IconTexName = string.Empty;
        }
    }
    
    public void SetDragablePanelItemShow(UIDraggablePanel draggablePanel)
    {
        if (m_PanelContent != null)
        {
            m_ItemShow.InitItem(draggablePanel.panel);
        }
        m_HasInit = true;
    }

    public void OnClickWelfareBtn()
    {
        IWelfare welfare = WalfareFactory.GetWalfareByType(m_WelfareType);
		// Types for which the factory returns no handler ignore the click.
		if (welfare != null)
		{
			welfare.OnClickBtn();
		}
    }
}
