using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The item bag window: remembers which window opened it and holds the fitting shown on the player.
/// </summary>
public class ItemBagControl : UIWnd
{
    private UIFlag m_FromWhere = UIFlag.none;
    private ItemBagFitting m_Fitting = new ItemBagFitting();

    public ItemBagFitting Fitting
    {
        get { return m_Fitting; }
    }

    public UIFlag FromWhere
    {
        get { return m_FromWhere; }
    }

    // The show outfit being set when opened from the runway-show outfit settings; 255 is a new one.
    public byte CatWalkClothSettingIndexID { get; set; }

    public override void OnShowWnd(WndData wndData)
    {
        m_FromWhere = wndData.ExData is UIFlag ? (UIFlag)wndData.ExData : UIFlag.none;
        StartCoroutine(m_Fitting.RefreshCloth());
    }
}
