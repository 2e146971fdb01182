/*
 * One row of the room grid, reused as items scroll. UpdateRoom fills in the labels, lock icon,
 * guest icons and a themed background that may need an atlas loaded, while OnHideItem and
 * ClearRoom reset the row and release any atlas this item loaded itself.
 */
using System.Collections;
using UnityEngine;

using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Network.Amusement;
using PrideLor.Client.Loader;
using PrideLor.Client.Data.Transform;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Amusement;

public class AmusementHall_RoomItem : DragpanelItem {
	[SerializeField]
	private UILabel m_RoomIDLabel = null;
	[SerializeField]
	private UILabel m_RoomName = null;
    [SerializeField]
    private UILabel m_SceneName = null;
	[SerializeField]
	private UISprite m_LockSprite = null;
	[SerializeField]
	private UISprite[] m_GuestSprite = null;
	[SerializeField]
	private UIButtonMessage m_Button = null;

	[SerializeField]
	private GameObject m_BgNormal = null;
	[SerializeField]
	private UISprite m_BgTheme = null;

	private bool m_bHasLock = false;
	/// <summary>
	/// The control reads this when the row is clicked; it is 0 after ClearRoom.
	/// </summary>
	public uint m_nRoomID = 0;
    /// <summary>
    /// Name of an atlas this item loaded itself; only such an atlas is released by ReleaseAtlas.
    /// </summary>
    private string mStrBgTheme = null;

    /// <summary>
    /// 必须重写OnHideItem,
    /// 因为此时的Item不一定为内容完整
    /// </summary>
	public override void OnHideItem()
	{
		ClearRoom();
	}

    /// <summary>
    /// nRoomID == -1 显示roomInfo中的ID; 否则显示nRoomID的值
    /// </summary>
	public IEnumerator UpdateRoom( AmusementRoomBrief roomInfo, int nRoomID )
	{
		// A null roomInfo changes nothing and yields no frames.
		if( null != roomInfo )
		{
			m_bHasLock = roomInfo.m_HasPwd;
			m_LockSprite.gameObject.SetActive( m_bHasLock );

			m_nRoomID = roomInfo.m_RoomID;
            // D3 pads to at least three digits: 7 shows as 007, while 1234 stays 1234.
            if (-1 == nRoomID)
            {
                m_RoomIDLabel.text = roomInfo.m_RoomID.ToString("D3");
            }
            else
            {
                m_RoomIDLabel.text = nRoomID.ToString("D3");
            }     
            
			m_RoomName.text = roomInfo.m_RoomName;

            string strScene = string.Empty;
            AmusementSceneData sceneInfo = null;

            // 跨频道？
            if (roomInfo.m_isCatWalk)
            {
                sceneInfo = AmusementMgr.GetCrossLineAmusementSceneByID(roomInfo.m_Scene);
            }
            else
            {
                sceneInfo = AmusementMgr.GetNoCrossLineAmusementSceneByID(roomInfo.m_Scene);
            }

            if (null != sceneInfo)
            {
                strScene = sceneInfo.m_SceneName;
            }

            m_SceneName.text = strScene;
            

			// The first pass gives slots with sex 1 or 2 a male or female icon and counts them;
			// the second fills the slots from that count up to the array length with the grey
			// icon. For example, [1,2,0,0] with four sprites gives male, female, grey, grey. Slots
			// past the sex array or the sprite array are not touched here.
			int index = 0;
			for( int i = 0, iLen = roomInfo.m_PlayerSex.Length; i < iLen && i < m_GuestSprite.Length; ++i )
			{
				if( 1 == roomInfo.m_PlayerSex[i] )
				{
					m_GuestSprite[i].gameObject.SetActive( true );
					m_GuestSprite[i].spriteName = "dating_nan";
					m_GuestSprite[i].transform.localScale = GlobalFunc.SpriteScale( m_GuestSprite[i].atlas, m_GuestSprite[i].spriteName );
					index += 1;
				}
				else if( 2 == roomInfo.m_PlayerSex[i] )
				{
					m_GuestSprite[i].gameObject.SetActive( true );
					m_GuestSprite[i].spriteName = "dating_nv";
					m_GuestSprite[i].transform.localScale = GlobalFunc.SpriteScale( m_GuestSprite[i].atlas, m_GuestSprite[i].spriteName );
					index += 1;
				}
			}

			for( int i = index, iLen = roomInfo.m_PlayerSex.Length; i < iLen && i < m_GuestSprite.Length; ++i )
			{
				m_GuestSprite[i].gameObject.SetActive( true );
				m_GuestSprite[i].spriteName = "dating_huiren";
				m_GuestSprite[i].transform.localScale = GlobalFunc.SpriteScale( m_GuestSprite[i].atlas, m_GuestSprite[i].spriteName );
			}

            // roomItem Bg
			ReleaseAtlas();
			m_BgNormal.SetActive( true );
			IEnumerator itor = RoomItemThemeInfo( roomInfo.m_Color );
			while( itor.MoveNext() )
			{
				yield return null;
			}
        }
	}

	/// <summary>
	/// 暂时只更新Item Bg
	/// </summary>
	private IEnumerator RoomItemThemeInfo( byte color )
	{
		AmusementStyleInfo styleInfo = TransfomrInfoMgr.GetStyleInfo( color );
		if( null != styleInfo )
		{
			string strAtlasName = styleInfo.BackgroundAtlas;
			if( !string.IsNullOrEmpty( strAtlasName ) )
			{
				UIAtlas atlas = UIAtlasLoader.GetUIAtlas( strAtlasName );
				if( null == atlas )
				{
					// Recorded before loading so ReleaseAtlas frees an atlas only when this item
					// caused the load; an atlas that was already loaded is never released here.
					mStrBgTheme = strAtlasName;
					IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync( strAtlasName );
					while( itor.MoveNext() )
					{
						yield return null;
					}
					atlas = UIAtlasLoader.GetUIAtlas( strAtlasName );
				}
				
				if( null != atlas )
				{
					m_BgTheme.atlas = atlas;
					m_BgTheme.spriteName = styleInfo.BackgroundSprite;

					Vector3 spriteScale = GlobalFunc.SpriteScale( m_BgTheme.atlas, m_BgTheme.spriteName );
                    m_BgTheme.transform.localScale = spriteScale;  

					m_BgNormal.SetActive( false );
					m_BgTheme.gameObject.SetActive( true );
				}
			}
		}
	}

	private void ReleaseAtlas()
	{               
		if( null != mStrBgTheme )
		{
			m_BgTheme.atlas = null;
			m_BgTheme.gameObject.SetActive( false );
			UIAtlasLoader.ReleaseUIAtlas( mStrBgTheme );
		}
		mStrBgTheme = null;
	}

	/// <summary>
	/// Hides every guest sprite, not only the ones used, and releases any atlas this item loaded.
	/// </summary>
	public void ClearRoom()
	{
		m_bHasLock = false;
		m_nRoomID = 0;

		m_RoomIDLabel.text = string.Empty;
		m_RoomName.text = string.Empty;
		m_LockSprite.gameObject.SetActive( false );
		for( int i = 0, iLen = m_GuestSprite.Length; i < iLen; ++i )
		{
			m_GuestSprite[i].gameObject.SetActive( false );
		}
		m_BgNormal.SetActive( true );
		m_BgTheme.gameObject.SetActive( false );
		ReleaseAtlas();
	}

	public void SetButtonTarget( AmusementHall_Control control )
	{
		// Sends the button's messages to the control's object, so clicks reach its OnClickRoom.
		if( null != m_Button )
		{
			m_Button.target = control.gameObject;
		}
	}

	private void Start()
	{
		GlobalFunc.SetFont( gameObject );
	}
}
