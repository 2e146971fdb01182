/*
 * One page of the fairy land room list. ShowPage stores the page and sends RequestLobby with this
 * unit to the window object, which can read RoomPage and RoomCount. The answer comes back through
 * InitRoomList, which stores the page and the total and writes one "id name players" line per
 * room.
 */
using System.Collections.Generic;
using System.Text;
using PrideLor.Client.Network.DanceGroup;
using UnityEngine;

/// <summary>
/// A page of fairy land rooms; the window requests pages and hands the answer to InitRoomList.
/// </summary>
public class DanceGroupFairyLobbyUnit : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoWnd;

    [SerializeField]
    private UILabel m_LabelRooms;

    [SerializeField]
    private int m_nRoomCount = 6;

    private int m_nRoomPage = 0;

    private int m_nTotalRoomNum = 0;

    public int RoomPage
    {
        get { return m_nRoomPage; }
    }

    public int RoomCount
    {
        get { return m_nRoomCount; }
    }

    public void ShowPage(int page)
    {
        m_nRoomPage = page;
        m_GoWnd.SendMessage("RequestLobby", this);
    }

    public void InitRoomList(int page, int roomNum, List<FairyRoomInfo> roomList)
    {
        m_nRoomPage = page;
        m_nTotalRoomNum = roomNum;
        StringBuilder rows = new StringBuilder();
        for (int i = 0; i < roomList.Count; ++i)
        {
            rows.Append(roomList[i].m_nRoomId).Append(' ').Append(roomList[i].m_strName).Append(' ').Append(roomList[i].m_nPlayerCount).Append('\n');
        }
        m_LabelRooms.text = rows.ToString();
    }

    private void OnClickPrevPage()
    {
        if (m_nRoomPage > 0)
        {
            ShowPage(m_nRoomPage - 1);
        }
    }

    private void OnClickNextPage()
    {
        // Example with 6 rooms a page and 13 rooms: page 0 gives 6 < 13 and page 1 gives 12 < 13,
        // so both move on, while page 2 gives 18 and stops.
        if ((m_nRoomPage + 1) * m_nRoomCount < m_nTotalRoomNum)
        {
            ShowPage(m_nRoomPage + 1);
        }
    }
}
