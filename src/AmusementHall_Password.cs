/*
 * Password prompt for a room the server reports as locked: InitPwd stores the room id, and Confirm
 * sends it with the typed password through the control.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.ThemeCheck;
using PrideLor.Client.Logic.Tips;

public class AmusementHall_Password : MonoBehaviour {
	[SerializeField]
	private AmusementHall_Control m_Control = null;
	[SerializeField]
	private UIInput m_InputPwd = null;

	private uint m_RoomId = 0;

	public void InitPwd( uint roomId )
	{
		m_RoomId = roomId;
		m_InputPwd.text = string.Empty;
	}

	private void OnClickConfirmBtn()
	{
		// Uses the same Chinese-character rule as room creation; a refused password keeps the
		// panel open so the user can try again.
		if( !CommonFunc.HasChinese( m_InputPwd.text ) )
		{
			m_Control.RequestEnterRoom( m_RoomId, m_InputPwd.text );
			gameObject.SetActive( false );
		}
		else
		{
			string tips = SystemTips.GetTipsContent( "Login_RegChinesePwd" );
			TipsBoxMgr.ShowOKTipsBox( tips, null );
		}
	}

	private void OnClickCancelBtn()
	{
		gameObject.SetActive( false );
	}
}
