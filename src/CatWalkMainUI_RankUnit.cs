/*
 * One page cell of the catwalk rank list in an overlapped grid. The grid shows a cell with its
 * index, which becomes the page; hiding resets the index to 0 and hides every row. Select and
 * refresh go to the owning rank list only when the index the grid passes matches the one this cell
 * holds; otherwise an error is logged. CreateItems fills the rows from a list of ranks, then tells
 * the grid the current and maximum page.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Logic.CatWalk;
using PrideLor.Client.Network.CatWalk;

/// <summary>
/// One page of the rank list, shown as a cell of an overlapped grid; the cell index is the page.
/// </summary>
public class CatWalkMainUI_RankUnit : UIOverlappedCell
{
    [SerializeField]
    private CatWalkMainUI_RankList m_RankList = null;
    [SerializeField]
    private CatWalkMainUI_RankItem[] m_arrRankItem = null;

    private List<CatWalkMainUI_RankItem> m_listShowItem = new List<CatWalkMainUI_RankItem>();

    public int CurPage
    {
        get { return mCellIndex; }
    }

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mCellIndex = 0;
    }

    public override void OnCellSelect(int nCellIndex)
    {
        if (mCellIndex == nCellIndex)
        {
            m_RankList.ChangeCurUnit(this);
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        if (mCellIndex == nCellIndex)
        {
            m_RankList.RefreshList();
        }
        else
        {
            Debug.LogError("Overlapped cell refresh error!");
        }
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        HideAllItem();
    }

    /// <summary>
    /// Fills one row per rank; a rank the server padded with no group leaves its row hidden.
    /// </summary>
    public void CreateItems(List<ushort> listRank, int nCurPage, int nMaxPage)
    {
        HideAllItem();
        // Ranks beyond the number of row widgets are dropped, so a page shows at most
        // m_arrRankItem.Length rows.
        for (int i = 0; i < listRank.Count && i < m_arrRankItem.Length; ++i)
        {
            CatWalkRankGroupInfo groupInfo = CatWalkRankData.GetRankGroupInfo(listRank[i]);
            if (groupInfo != null)
            {
                m_arrRankItem[i].gameObject.SetActive(true);
                m_arrRankItem[i].InitRankItem(groupInfo);
                // Only filled rows are recorded, so HideAllItem releases exactly the rows that
                // were initialised.
                m_listShowItem.Add(m_arrRankItem[i]);
            }
        }
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(nCurPage, nMaxPage);
        }
    }

    /// <summary>
    /// Releases the rows filled last, then hides every row, filled or not; CreateItems calls it
    /// first so a shorter page leaves no stale rows.
    /// </summary>
    public void HideAllItem()
    {
        foreach (CatWalkMainUI_RankItem item in m_listShowItem)
        {
            item.ReleaseRankItem();
        }
        m_listShowItem.Clear();
        for (int i = 0; i < m_arrRankItem.Length; ++i)
        {
            m_arrRankItem[i].gameObject.SetActive(false);
        }
    }
}
