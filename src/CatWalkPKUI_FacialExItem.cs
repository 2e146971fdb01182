/*
 * One facial-expression button. Start sets every button sprite state to the sprite for m_nID and
 * sets its label from the tips text, and a click forwards m_nID to the shared facial control.
 */
using UnityEngine;

public class CatWalkPKUI_FacialExItem : MonoBehaviour 
{
	[SerializeField]
	private CatWalkPKUI_FacialExControl m_Control;
	
    [SerializeField]
    byte m_nID;

    [SerializeField]
    UIImageButton m_btnFacialEx;
	
	[SerializeField]
    UILabel m_txtName;

	void Start()
	{
        string strSpriteName = "titai_bq_"+m_nID.ToString("00");
        m_btnFacialEx.normalSprite = strSpriteName;
        m_btnFacialEx.hoverSprite = strSpriteName;
        m_btnFacialEx.pressedSprite = strSpriteName;
        m_btnFacialEx.target.spriteName = strSpriteName;

	    // The tips key appends m_nID without padding, so ID 5 gives a key ending in 5 while the
	    // sprite name ends in 05.
	    m_txtName.text=PrideLor.Client.Data.Tips.SystemTips.GetTipsContent("titai_bq_"+m_nID);
	}
	
	public void OnClickBtn()
	{
		m_Control.ClickFacialEx(m_nID);
	}
}
