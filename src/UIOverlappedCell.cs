using UnityEngine;

/// <summary>
/// One page holder of a UIOverlappedGrid; the grid tells it which page to show.
/// </summary>
public abstract class UIOverlappedCell : MonoBehaviour
{
    protected UIOverlappedGrid mParentGrid;
    protected int mCellIndex;

    public abstract void OnCellCreate(UIOverlappedGrid parent, int nCellIndex);
    public abstract void OnCellSelect(int nCellIndex);
    public abstract void OnCellRefresh(int nCellIndex);
    public abstract void OnCellShow(int nCellIndex);
    public abstract void OnCellHide();
}
