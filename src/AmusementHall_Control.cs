/*
 * Drives a room lobby window that runs in one of two modes, Normal or CatWalk, picked from the
 * window's extra data each time it is shown. The child panels for the room list, create, password
 * and find call back into it to send network requests, and the current mode decides which message
 * type each request uses. Server replies come in through handlers registered in Start. A list
 * reply is passed to the room unit that last asked, through a coroutine that waits for the list to
 * be initialised, fills the rooms and then writes the page label. Failure replies become OK tip
 * boxes built from the error key the server sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.Global;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.ThemeCheck;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Network.Others;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;

public class AmusementHall_Control : UIWnd {
	[SerializeField]
	private GameObject m_objTitleNormal = null;
	[SerializeField]
	private GameObject m_objTitleCatWalk = null;

	[SerializeField]
	private GameObject m_btnFind = null;
	[SerializeField]
	private GameObject m_btnCreate = null;

	[SerializeField]
	private AmusementHall_RoomList m_RoomList = null;
	[SerializeField]
	private AmusementHall_Create m_RoomCreate = null;
	[SerializeField]
	private AmusementHall_Password m_RoomPwd = null;
	[SerializeField]
	private AmusementHall_Find m_FindRoom = null;

	[SerializeField]
	private UILabel m_Page = null;

	/// <summary>
	/// Keeps its previous value when OnShowWnd receives no extra data.
	/// </summary>
	private AmusementHallType m_HallType;
	/// <summary>
	/// Set once OnShowWnd has rebuilt the grid; InitList coroutines wait on this, so a reply that
	/// arrives early does not fill an unbuilt list.
	/// </summary>
	private bool m_ListInit = false;
	/// <summary>
	/// The room unit of the latest search; list replies are ignored while this is null.
	/// </summary>
	private AmusementHall_RoomUnit m_RequestRoomUnit = null;
	/// <summary>
	/// Number of pages given to ReinitList, set back to 2 on every show.
	/// </summary>
	private int m_PageCount = 2;

	public AmusementHallType HallType
	{
		get 
		{
			return m_HallType;
		}
	}

	public override void OnShowWnd( WndData wndData )
	{
		if( null != wndData.ExData )
		{
			// ExData is read as an int twice: first as a UIFlag, where ui_world means the window
			// was opened from the world and forces Normal mode, and otherwise as the
			// AmusementHallType itself.
			UIFlag uiFlag = (UIFlag)( (int)wndData.ExData );
			if( UIFlag.ui_world != uiFlag )
			{
				m_HallType = (AmusementHallType)( (int)wndData.ExData );
			}
			else
			{
				m_HallType = AmusementHallType.Normal;
			}
		}

		bool bNormal = ( m_HallType == AmusementHallType.Normal );
		bool bCatWalk = ( m_HallType == AmusementHallType.CatWalk );
		if( null != m_objTitleNormal )
		{
			m_objTitleNormal.SetActive( bNormal );
		}
		if( null != m_objTitleCatWalk )
		{
			m_objTitleCatWalk.SetActive( bCatWalk );
		}

		// Normal shows the find and create buttons and CatWalk hides them; any other mode leaves
		// them as they were.
		if( bNormal )
		{
			m_btnFind.SetActive( true );
			m_btnCreate.SetActive( true );
		}
		if( bCatWalk )
		{
			m_btnFind.SetActive( false );
			m_btnCreate.SetActive( false );
		}

		// Every sub-panel starts closed each time the window is shown.
		m_RoomCreate.gameObject.SetActive( false );
		m_RoomPwd.gameObject.SetActive( false );
		m_FindRoom.gameObject.SetActive( false );

		m_PageCount = 2;
		m_RoomList.ReinitList( m_PageCount );
		m_ListInit = true;

		base.OnShowWnd( wndData );
	}

	public void ResetRoomList()
	{
		m_RoomList.HasInit = false;
	}

	/// <summary>
	/// Clears the stored unit whatever is passed, so list replies that arrive later are dropped.
	/// </summary>
	public void DestorySearch( AmusementHall_RoomUnit roomUnit )
	{
		m_RequestRoomUnit = null;
	}

	public void RequestSearch( AmusementHall_RoomUnit roomUnit )
	{
		// Stored before sending so the reply handler can find the requester; a mode other than the
		// two below sends nothing.
		m_RequestRoomUnit = roomUnit;

		switch( m_HallType )
		{
		case AmusementHallType.Normal:
            RequestServerRoomNormal( roomUnit.RoomPage, roomUnit.RoomCount );
            break;
		case AmusementHallType.CatWalk:
			RequestServerRoomCatWalk( roomUnit.RoomPage, roomUnit.RoomCount );
			break;
		}
    }

	public void RequestServerRoomNormal( int page, int count )
	{
		GameMsg_C2S_RequestAmusementRoomList send = new GameMsg_C2S_RequestAmusementRoomList();
		// The page is cast to ushort, so values above 65535 wrap.
		send.m_RequestPage =  (ushort)page;
		NetworkMgr.SendMsg( send );
	}
	public void RequestServerRoomCatWalk( int page, int count )
	{
		GameMsg_C2S_TShowBackroom_GetList send = new GameMsg_C2S_TShowBackroom_GetList();
		// The CatWalk list request carries both page and page size as uint.
		send.m_nPage = (uint)page;
		send.m_nCount = (uint)count;
		NetworkMgr.SendMsg( send );
	}

	public void RequestCreateRoom( int scene, byte title, string name, string password )
	{
		// A password for which CommonFunc.HasChinese is true is refused locally with a tip box,
		// and no message is sent.
		if( !CommonFunc.HasChinese( password ) )
		{
			GameMsg_C2S_RequestCreateAmusementRoom send = new GameMsg_C2S_RequestCreateAmusementRoom();
			send.m_SceneID = (byte)scene;
			send.m_TitleID = (byte)title;
			send.m_RoomName = name;
			send.m_Password = password;
			NetworkMgr.SendMsg( send );
		}
		else
		{
			string tips = SystemTips.GetTipsContent( "Login_RegChinesePwd" );
			TipsBoxMgr.ShowOKTipsBox( tips, null );
		}
    }

    /// <summary>
    /// Picks the message by the current mode: CatWalk sends the group try-enter with the backroom
    /// room type, and Normal sends the plain try-enter; unlike the CatWalk method, this starts no
    /// reply wait.
    /// </summary>
    public void RequestTryEnterRoomNormal( uint roomId )
    {
         switch( m_HallType )
        {
        case AmusementHallType.CatWalk:
            { 
                GameMsg_C2S_GroupAmuse_TryEnterRoom send = new GameMsg_C2S_GroupAmuse_TryEnterRoom();
                send.m_nRoomType = (uint)GroupChatRoomType.GroupChatRoomType_TShowBback;
                send.m_nRoomID = roomId;
                NetworkMgr.SendMsg( send );
            }
            break;
        case AmusementHallType.Normal:
            {
                GameMsg_C2S_TryEnterAmusementRoom send = new GameMsg_C2S_TryEnterAmusementRoom();
                send.m_RoomId = roomId;
                NetworkMgr.SendMsg( send );
            }
            break;
		default:
			break;
		}
    }

    public void RequestTryEnterRoomCatWalk( uint roomId )
    {
        GameMsg_C2S_GroupAmuse_TryEnterRoom send = new GameMsg_C2S_GroupAmuse_TryEnterRoom();
        send.m_nRoomType = (uint)GroupChatRoomType.GroupChatRoomType_TShowBback;
        send.m_nRoomID = roomId;
        NetworkMgr.SendMsg( send );

        // Gives MsgWaitMgr the two replies that end this request, either the entered player or the
        // enter failure.
        GameMsgType[] types = new GameMsgType[] 
        {
            GameMsgType.MSG_S2C_GroupAmuse_EnterPlayer,
            GameMsgType.MSG_S2C_GroupAmuse_EnterRoomFail
        };
        MsgWaitMgr.StartWaiting( types );
    }

	/// <summary>
	/// Sends the room id with a password; the password panel calls this after the server asks for
	/// one.
	/// </summary>
	public void RequestEnterRoom( uint roomId, string pwd )
	{
		GameMsg_C2S_RequestEnterAmusementRoom send = new GameMsg_C2S_RequestEnterAmusementRoom();
		send.m_RoomId = roomId;
		send.m_RoomPwd = pwd;
		NetworkMgr.SendMsg( send );
	}
	
	/// <summary>
	/// Binds each server reply type to its handler; list, create, password and enter-failure
	/// replies all come back through these.
	/// </summary>
	void Start()
	{
		NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_GetAmuseRoomListRes, OnSearchResponseNormal );
		NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_TShowBackroom_GetListRes, OnSearchResponseCatWalk );
		NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_CreateAmuseRoomFail, OnCreateFail );
		NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_AmuseRoomRequirePwd, OnRequestPwd );
		NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_EnterAmuseRoomFail, OnEnterRoomFailNormal );
        NetObserver.AddNetMsgProcessor( GameMsgType.MSG_S2C_GroupAmuse_EnterRoomFail, OnEnterRoomFailCatWalk );
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRoleInfo, OnGetOtherPlayerInfo); 
	}

	/// <summary>
	/// Opens the create panel, and InitCreate then resets its fields to defaults.
	/// </summary>
	private void OnClickCreateBtn()
	{
		GlobalFunc.SendUmengEventName("shikong_zt_create");
		m_RoomCreate.gameObject.SetActive( true );
		m_RoomCreate.InitCreate();
	}

	private void OnClickFindBtn()
	{
		GlobalFunc.SendUmengEventName("shikong_zt_finding");
		m_FindRoom.gameObject.SetActive( true );
		m_FindRoom.InitFind();
    }

	private void OnClickRefreshBtn()
	{
		m_RoomList.RefreshCurrent();
	}

	private void OnClickHelpBtn()
	{
	}

	private void OnClickBackBtn()
	{
		// Normal mode leaves through the WorldScene component of the current scene when there is
		// one; CatWalk only hides this window.
		switch( m_HallType )
		{
		case AmusementHallType.Normal:
			if( null != CSceneBehaviour.Current )
			{
				WorldScene ws = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
				if( null != ws )
				{
					ws.LeaveBuilding( UIID );
				}
			}
			break;
		case AmusementHallType.CatWalk:
			UIMgr.HideUI( UIID );
			break;
		}
	}

	private void OnClickRoom( GameObject go )
	{
		if( null != go )
		{
			// Room items send their clicks here, and the target id is read from the clicked item.
			AmusementHall_RoomItem roomItem = go.GetComponent<AmusementHall_RoomItem>();
			if( null != roomItem )
			{
				switch( m_HallType )
				{
				case AmusementHallType.Normal:
					RequestTryEnterRoomNormal( roomItem.m_nRoomID );
					break;
				case AmusementHallType.CatWalk:
					RequestTryEnterRoomCatWalk( roomItem.m_nRoomID );
					break;
				}
			}
		}
	}
	
	private void OnSearchResponseNormal( GameMsgBase msg )
    {
		if( null != m_RequestRoomUnit )
		{
			GameMsg_S2C_RequestAmusementRoomListRes list = (GameMsg_S2C_RequestAmusementRoomListRes)msg;
			StartCoroutine( InitList( list.m_nCurPage, list.m_nTotalCount, list.m_RoomInfoList ) );
		}
    }
	private void OnSearchResponseCatWalk( GameMsgBase msg )
	{
		if( null != m_RequestRoomUnit )
		{
			GameMsg_S2C_TShowBackroom_GetListRes list = (GameMsg_S2C_TShowBackroom_GetListRes)msg;
			// CatWalk replies carry a different brief type; each entry is converted so InitList
			// always gets AmusementRoomBrief, and a null list becomes an empty one.
			List<AmusementRoomBrief> listAmusement = new List<AmusementRoomBrief>();
			if( null != list.m_listBriefInfo )
			{
				for( int i = 0; i < list.m_listBriefInfo.Count; ++i )
				{
					listAmusement.Add( AmusementRoomBrief.CreateAmusementRoomBrief( list.m_listBriefInfo[i] ) );
				}
			}
			StartCoroutine( InitList( list.m_nCurPage, list.m_nTotalCount, listAmusement ) );
		}
	}

	private void OnCreateFail( GameMsgBase msg )
	{
		GameMsg_S2C_RequestCreateAmusementRoomFail fail = (GameMsg_S2C_RequestCreateAmusementRoomFail)msg;
		string strTips = SystemTips.GetTipsContent( fail.m_strError );
		TipsBoxMgr.ShowOKTipsBox( strTips, null );
    }

    private void OnRequestPwd( GameMsgBase msg )
    {
        GameMsg_S2C_RequestAmusementRoomPwd request = (GameMsg_S2C_RequestAmusementRoomPwd)msg;
		// The server says the room is locked, so the password panel opens bound to that room id,
		// and its confirm goes to RequestEnterRoom.
		m_RoomPwd.gameObject.SetActive( true );
		m_RoomPwd.InitPwd( request.m_RoomId );
    }

    private void OnEnterRoomFailNormal( GameMsgBase msg )
    {
        GameMsg_S2C_EnterAmusementRoomFail fail = (GameMsg_S2C_EnterAmusementRoomFail)msg;
        string strTips = SystemTips.GetTipsContent( fail.m_strError );
        TipsBoxMgr.ShowOKTipsBox( strTips, null );
    }
    private void OnEnterRoomFailCatWalk( GameMsgBase msg )
    {
        GameMsg_S2C_GroupAmuse_EnterRoomFail fail = (GameMsg_S2C_GroupAmuse_EnterRoomFail)msg;
        string strTips = SystemTips.GetTipsContent( fail.m_strError );
        TipsBoxMgr.ShowOKTipsBox( strTips, null );
    }

	private IEnumerator InitList( ushort page, ushort totle, List<AmusementRoomBrief> roomList )
	{
		// Waits one frame at a time until OnShowWnd has initialised the list.
		while( !m_ListInit )
		{
			yield return null;
		}
		
		// Steps the unit's InitRooms by hand and waits one frame per step, whatever value it
		// yields.
		IEnumerator itor = m_RequestRoomUnit.InitRooms( page, totle, roomList );
		while( itor.MoveNext() )
		{
			yield return null;
		}

		int totalCount = (int)totle;
		int curPageCount = (int)m_RequestRoomUnit.RoomCount;
		// Ceiling division. For example, 25 rooms at 10 per page gives 2 with a remainder, so 3
		// pages; 20 rooms gives exactly 2.
		int totalPage = ( totalCount % curPageCount ) == 0 ? ( totalCount / curPageCount ) : ( totalCount / curPageCount + 1 );
		// No rooms gives 0 pages, raised to 1 so the label reads page 1 of 1.
		if( totalPage == 0 )
		{
			totalPage++;
		}
		
		// The server page is zero-based, so 1 is added for display; the first format argument is
		// left empty.
		m_Page.text = SystemTips.GetTipsContent( "Lobby_Page", new string[] { string.Empty, ( page + 1 ).ToString(), totalPage.ToString() } );
	}

    private void OnGetOtherPlayerInfo(GameMsgBase msg)
    {
        GlobalFunc.GetOtherPlayerInfo(msg);
    }
}
