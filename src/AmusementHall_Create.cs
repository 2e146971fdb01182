/*
 * Form for creating a room. InitCreate resets the name, password, scene and title, a click on a
 * room type picks the scene id, and Confirm checks the scene with AmusementThemeCheck before
 * asking the control to send the create request.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.ThemeCheck;
using PrideLor.Client.Logic.Tips;

public class AmusementHall_Create : MonoBehaviour {
	[SerializeField]
	private AmusementHall_Control m_Control = null;
	[SerializeField]
	private AmusementHall_TypeList m_TypeList = null;
	[SerializeField]
	private UIInput m_RoomName = null;
	[SerializeField]
	private UIInput m_InputPwd = null;
	[SerializeField]
	private UIGridElemDock m_Dock = null;

	/// <summary>
	/// Stays 0 after InitCreate until a type item is clicked.
	/// </summary>
	private int m_SceneID = 0;
	/// <summary>
	/// Set to ASC_Theme1 in InitCreate; nothing here changes it after that.
	/// </summary>
	private byte m_TitleID = 0;

	public void InitCreate()
	{
		m_RoomName.text = SystemTips.GetTipsContent( "CreateRoom_DefaultName" );
		m_InputPwd.text = string.Empty;
		m_SceneID = 0;
		m_TitleID = (byte)AmusementStyleCfgEnum.ASC_Theme1;
		m_TypeList.InitTypeList();
		m_Dock.Refresh();
	}

	private void OnClickRoomType( GameObject go )
	{
		if( null != go )
		{
			AmusementHall_TypeItem typeItem = go.GetComponent<AmusementHall_TypeItem>();
			if( null != typeItem )
			{
				m_SceneID = typeItem.m_SceneID;
			}
		}
	}

	/// <summary>
	/// A theme scene must be unlocked, or a lock tip is shown and nothing is sent. If the clothing
	/// transform is not applied, a yes/no box asks first and its yes callback sends the request;
	/// any other scene is sent straight away. The panel stays open in every case.
	/// </summary>
	private void OnClickConfirmBtn()
	{
		AmusementThemeCheck themeCheck = new AmusementThemeCheck();

		if (themeCheck.IsThemeScene(m_SceneID))
        {
			if( themeCheck.HasGetThemeScene( m_SceneID ) )
			{
                if (themeCheck.HasApplyClothEffectTransform(m_SceneID))
                {
                    m_Control.RequestCreateRoom(m_SceneID, m_TitleID, m_RoomName.text, m_InputPwd.text);
                }
                else
                {
                    string strTips = SystemTips.GetTipsContent("Amusement_ApplyTransform");
                    TipsBoxMgr.ShowYesNoTipsBox(strTips, OnCreateRoomApplayTransform, null);
                }
			}
			else
			{
				string strTips = SystemTips.GetTipsContent( "Amusement_Lock" );
               	TipsBoxMgr.ShowOKTipsBox( strTips, null );
            }
		}
		else
		{
            OnCreateRoomApplayTransform();   
		}
	}

    private void OnCreateRoomApplayTransform()
    {
        m_Control.RequestCreateRoom(m_SceneID, m_TitleID, m_RoomName.text, m_InputPwd.text);
    }

	/// <summary>
	/// The type list is cleared before hiding so the next InitCreate starts fresh.
	/// </summary>
	private void OnClickCancelBtn()
	{
		m_TypeList.ClearTypeList();
		gameObject.SetActive( false );
	}
}
