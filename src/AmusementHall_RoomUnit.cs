/*
 * Shows one page of amusement hall rooms as a cell inside an overlapped grid. Selecting or
 * refreshing the current cell marks the room list as loading and calls RequestSearch on
 * AmusementHall_Control, passing this unit. InitRooms then fills the page from pooled room items,
 * clears the loading flag, records the page number and reports the page count to the parent grid.
 * Hiding the cell resets the page to 0, calls DestorySearch on the control and returns every item
 * to the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Network.Amusement;

public class AmusementHall_RoomUnit : UIOverlappedCell
{
    /*** Unity设置参数 Start ***/

    [SerializeField] private UISimpleGrid m_SimpleGrid;
    [SerializeField] private GameObject m_RoomPrefab;
    /// <summary>
    /// Rooms per page. Awake raises values below 1 to 1, which also keeps the page-count division
    /// in InitRooms from dividing by zero.
    /// </summary>
    [SerializeField] private int m_RoomCount = 6;
    [SerializeField] private Vector3 m_Shifting = Vector3.zero;

    /*** Unity设置参数 End ***/

    private int m_ShowCount;
    private AmusementHall_Control m_Control;
    private AmusementHall_RoomList m_RoomList;
    private DragpanelItemCache<AmusementHall_RoomItem> m_ItemCache;

    //玩乐馆当前页码
    public int RoomPage
    {
        // mCellIndex holds the page number. It is 0 after create or hide, and it is set by
        // OnCellShow and by InitRooms once a page is filled.
        get { return mCellIndex; }
    }

    //玩乐馆一页显示房间最大数量
    public int RoomCount
    {
        get { return m_RoomCount; }
    }

    //创建初始化
    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mCellIndex = 0;

        m_Control = NGUITools.FindInParents<AmusementHall_Control>(gameObject);
        m_RoomList = NGUITools.FindInParents<AmusementHall_RoomList>(gameObject);
    }

    //选择
    public override void OnCellSelect(int nCellIndex)
    {
        // Only the cell already at this index starts a request; a mismatch is only logged.
        if (mCellIndex == nCellIndex)
        {
            if (m_RoomList != null)
            {
                m_RoomList.Loading = true;
            }

            RequestInit();
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    //刷新
    public override void OnCellRefresh(int nCellIndex)
    {
        m_ShowCount = 0;

        if (mCellIndex == nCellIndex)
        {
            if (m_RoomList != null)
            {
                m_RoomList.Loading = true;
            }

            RequestInit();
        }
        else
        {
            Debug.LogError("Overlapped cell refresh error!");
        }
    }

    //显示
    public override void OnCellShow(int nCellIndex)
    {
        // Showing loads no data; it only records the page and clears the loading flag.
        mCellIndex = nCellIndex;

        if (m_RoomList != null)
        {
            m_RoomList.Loading = false;
        }
    }

    //隐藏
    public override void OnCellHide()
    {
        mCellIndex = 0;
        m_ShowCount = 0;

        if (m_Control != null)
        {
            m_Control.DestorySearch(this);
        }

        HideAllRoom();
    }

    /// <summary>
    /// 初始化房间
    /// </summary>
    /// <param name="nCurPage">当前页码</param>
    /// <param name="nTotalCount">总房间数量</param>
    /// <param name="roomList">当前页房间信息</param>
    public IEnumerator InitRooms(int nCurPage, int nTotalCount, List<AmusementRoomBrief> roomList)
    {
        if (m_RoomList != null)
        {
            m_RoomList.Loading = false;
        }

        // The cache is built on the first InitRooms call, so m_RoomPrefab and m_SimpleGrid must
        // already be set in the inspector.
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<AmusementHall_RoomItem>(m_RoomPrefab, m_SimpleGrid, m_Shifting);
        }

        HideAllRoom();

        // No more than one page is shown: 4 rooms with m_RoomCount 6 shows 4, while 9 rooms shows
        // 6.
        m_ShowCount = m_RoomCount > roomList.Count ? roomList.Count : m_RoomCount;

        int nRoomID = -1; //t台玩乐馆用

        // Catwalk halls number rooms by position: page 2 starts at 12, and the increment in the
        // loop gives 13, 14 and so on. Other hall types pass -1 to every item.
        if (m_Control.HallType == AmusementHallType.CatWalk)
        {
            nRoomID = nCurPage * 6;
        }

        for (int i = 0; i < m_ShowCount; ++i)
        {
            AmusementHall_RoomItem roomItem = m_ItemCache.OccupyItem();

            if (m_Control.HallType == AmusementHallType.CatWalk)
            {
                ++nRoomID;
            }

            if (roomItem != null)
            {
                roomItem.SetButtonTarget(m_Control);

                // Each item's UpdateRoom coroutine is stepped inside this one, yielding once per
                // step, so the items are filled one after another across frames.
                IEnumerator itor = roomItem.UpdateRoom(roomList[i], nRoomID);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        mCellIndex = nCurPage;

        // This is ceiling division: 13 rooms at 6 per page give 2 + 1 = 3 pages, 12 rooms give 2,
        // and 0 rooms give 0.
        int nTotalPage = nTotalCount % m_RoomCount == 0 ? nTotalCount / m_RoomCount : nTotalCount / m_RoomCount + 1;

        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(nCurPage, nTotalPage);
        }
    }

    //初始化
    private void Awake()
    {
        if (m_RoomCount < 1)
        {
            m_RoomCount = 1;
        }
    }

    private void OnDestory()
    {
        if (m_Control != null)
        {
            m_Control.DestorySearch(this);
        }
    }

    //发送初始化请求
    private void RequestInit()
    {
        if (m_Control != null)
        {
            m_Control.RequestSearch(this);
        }
    }

    //隐藏当前显示房间
    private void HideAllRoom()
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }
}
