using UnityEngine;

/// <summary>
/// The room's title: id, name, lock, the host's settings button and the background of the room colour.
/// </summary>
public class AmusementUI_RoomInfomation : MonoBehaviour
{
    [SerializeField]
    private UILabel m_RoomID;
    [SerializeField]
    private UILabel m_RoomName;
    [SerializeField]
    private GameObject m_Lock;
    [SerializeField]
    private GameObject m_HostBtn;
    [SerializeField]
    private UISprite m_TitleBg;

    /// <summary>
    /// The background atlas in use (empty: none).
    /// </summary>
    private string m_BgAtlas = string.Empty;

    public void UpdateRoomInfo(uint roomID, string roomName)
    {
        m_RoomID.text = roomID.ToString("D3");
        m_RoomName.text = roomName;
    }

    public void UpdateRoomLock(bool hasPwd)
    {
        m_Lock.SetActive(hasPwd);
    }

    public void SetAuthority(bool isHost)
    {
        m_HostBtn.SetActive(isHost);
    }

    public void ChangeRoomColor(string atlas, string sprite)
    {
        m_BgAtlas = atlas;
        m_TitleBg.spriteName = sprite;
    }

    public void ReleaseBackground(string atlas)
    {
        if (m_BgAtlas == atlas)
        {
            m_BgAtlas = string.Empty;
            m_TitleBg.spriteName = string.Empty;
        }
    }
}
