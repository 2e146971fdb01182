/*
 * Manages the paged rank grid. It works out which ranks the current page needs, then either asks
 * the server for the page when any of them are missing from CatWalkRankData, or hands the known
 * ranks to the current unit to build rows. ChangeCurUnit hides the previous unit's rows, takes the
 * new unit's page and rebuilds. The grid is built on the first initialisation and re-initialised
 * on later ones.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.CatWalk;

public class CatWalkMainUI_RankList : MonoBehaviour 
{
    [SerializeField]
    private UIOverlappedGrid m_Grid = null;

    [SerializeField]
    private GameObject m_LoadingObj = null;

    [SerializeField]
    private CatWalkMainUI_Rank m_Control = null;

    private bool m_hasInit = false;

    public int CurPage
    {
        get{ return m_nCurPage; }
    }

    private int m_nCurPage = 0;
    private CatWalkMainUI_RankUnit m_curUnit = null;

    public bool Loading
    {
       set 
        {
            if(m_LoadingObj != null)
            {
                m_LoadingObj.SetActive(value);
            }
        }
    }

    void Start() 
    {
        // Loading is write-only and only toggles the indicator object. The indicator is hidden
        // until a page request is sent.
        Loading = false;
    }

    /************************Control*******************************/
    public void InitRankList(int nPage)
    {
        m_nCurPage = nPage;
        ReinitList();
    }

    public void ReleaseRankList()
    {
        if(m_curUnit != null)
        {
            m_curUnit.HideAllItem();
        }
    }

    public void ChangeCurUnit(CatWalkMainUI_RankUnit replayUnit)
    {
        if(m_curUnit != null)
        {
            m_curUnit.HideAllItem();
        }
        m_curUnit = replayUnit;
        m_nCurPage = m_curUnit.CurPage;
        RefreshList();
    }

    public void RefreshList()
    {
        List<ushort> listRank = new List<ushort>();
        List<ushort> listNoInfo = new List<ushort>();
        // Ranks start at 1 and the upper bound is exclusive. With 10 items per page, page 2 covers
        // ranks 21 to 30, and nMaxRank is 31.
        int nMinRank = m_nCurPage * m_Control.ItemCount + 1;
        int nMaxRank = nMinRank + m_Control.ItemCount;
        // This clamps to the known total: with MaxRankCount 25, nMaxRank becomes 26, so page 2
        // covers ranks 21 to 25. A total of 0 means nothing has been loaded yet, so the full page
        // is checked.
        if(CatWalkRankData.MaxRankCount != 0 && nMaxRank > CatWalkRankData.MaxRankCount + 1)
        {
            nMaxRank = (int)CatWalkRankData.MaxRankCount + 1;
        }
        
        for(int i = nMinRank; i < nMaxRank; ++i)
        {
            if(CatWalkRankData.CheckHasRankInfo((ushort)i))
            {
                listRank.Add((ushort)i);
            }
            else
            {
                listNoInfo.Add((ushort)i);
            }
        }

        // A single missing rank is enough to request the whole page, with up to 6 members per
        // group. The reply reaches CatWalkMainUI_Rank, which calls RefreshList again.
        if(listNoInfo.Count != 0)
        {
            Loading = true;
            GameMsg_C2S_TShow_GetRankList msg = new GameMsg_C2S_TShow_GetRankList() 
            {
                m_nPage = (uint)m_nCurPage,
                m_nCount = (uint)m_Control.ItemCount,
                m_nMaxShowMember = 6
            };
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_TShow_GetRankList);
        }
        else
        {
            // m_curUnit must already have been set through ChangeCurUnit before this point.
            m_curUnit.CreateItems(listRank, m_nCurPage, m_Control.MaxPage);
            Loading = false;
        }
    }

    public void ReinitList()
    {
        // The first call builds the grid with InitGrid(2), and later calls re-initialise the
        // existing grid.
        if(!m_hasInit)
        {
            m_Grid.InitGrid(2);
            m_hasInit = true;
        }
        else
        {
            m_Grid.ReInitGrid();
        }
    }

    public void RefreshCurrent()
    {
        m_Grid.RefreshCell();
    }
}
