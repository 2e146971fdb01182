/*
 * Pages through more pages than there are cells by reusing the child cells in turn. Only the cell
 * for the current page is active. ShowPage hides the others, then shows and selects that page on
 * its cell. InitGrid must run first: until then the cell array is empty and the page methods do
 * nothing.
 */
using UnityEngine;

/// <summary>
/// A paged grid whose few cells take turns: page p is shown by cell p modulo the cell count.
/// </summary>
public class UIOverlappedGrid : MonoBehaviour
{
    /// <summary>
    /// Empty until InitGrid, so ShowPage and RefreshCell do nothing before it.
    /// </summary>
    private UIOverlappedCell[] m_Cells = new UIOverlappedCell[0];
    private int m_CurPage;
    private int m_TotalPage;

    public void InitGrid(int nPage)
    {
        // The true argument includes inactive children, so cells that were hidden are found too.
        m_Cells = GetComponentsInChildren<UIOverlappedCell>(true);
        m_TotalPage = nPage;
        for (int i = 0; i < m_Cells.Length; ++i)
        {
            m_Cells[i].OnCellCreate(this, i);
        }
        ShowPage(0);
    }

    public void ReInitGrid()
    {
        ShowPage(0);
    }

    public void ShowGrid()
    {
        ShowPage(m_CurPage);
    }

    public void RefreshCell()
    {
        if (m_Cells.Length > 0)
        {
            // With 3 cells, page 4 is refreshed on cell 1.
            m_Cells[m_CurPage % m_Cells.Length].OnCellRefresh(m_CurPage);
        }
    }

    /// <summary>
    /// Only the numbers are set: nothing changes on screen until ShowGrid or RefreshCell.
    /// </summary>
    public void SyncCell(int curPage, int totalPage)
    {
        m_CurPage = curPage;
        m_TotalPage = totalPage;
    }

    public void DragNext()
    {
        // With 5 pages, page 4 is the last, and DragNext stops there.
        if (m_CurPage + 1 < m_TotalPage)
        {
            ShowPage(m_CurPage + 1);
        }
    }

    public void DragPrevious()
    {
        if (m_CurPage > 0)
        {
            ShowPage(m_CurPage - 1);
        }
    }

    /// <summary>
    /// A released drag puts the cells back in place.
    /// </summary>
    public void Press(bool pressed)
    {
        if (!pressed)
        {
            foreach (UIOverlappedCell cell in m_Cells)
            {
                cell.transform.localPosition = Vector3.zero;
            }
        }
    }

    private void ShowPage(int page)
    {
        if (m_Cells.Length == 0)
        {
            return;
        }
        m_CurPage = page;
        // Pages 0, 3 and 6 share cell 0 when there are 3 cells. The page is not checked against
        // m_TotalPage here.
        UIOverlappedCell current = m_Cells[page % m_Cells.Length];
        foreach (UIOverlappedCell cell in m_Cells)
        {
            if (cell != current)
            {
                // Every other cell gets OnCellHide on each page change, including cells that were
                // already inactive.
                cell.OnCellHide();
                cell.gameObject.SetActive(false);
            }
        }
        current.gameObject.SetActive(true);
        current.OnCellShow(page);
        current.OnCellSelect(page);
    }
}
