/*
 * Implements one page cell of a UIOverlappedGrid. It owns m_ItemCount item slots made by an
 * OverlappedGridItemMgrBase and fills them from the OverlappedGrid's InfoList. OnCellShow stores
 * the cell index, and OnCellSelect and OnCellRefresh act only when they are given that same index.
 * On select, a coroutine works out the page count and item range, updates the parent grid, the
 * page label and ItemCtrl, and registers this cell as the current unit. It then clears the slots
 * and fills the visible ones one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIOverlappedCellImp : UIOverlappedCell
{
	[SerializeField]
	private int m_ItemCount = 8;
	[SerializeField]
	private OverlappedGridItemMgrBase m_ItemMgr;

	/// <summary>
	/// Number of slots holding data on the current page; it stays 0 until InitlUnitItems computes
	/// it.
	/// </summary>
	private int mShowCount = 0;

	private OverlappedGrid mItemGrid = null;

	#region Implement	
	public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
	{
		mParentGrid = parent;
		// The index starts at 0 whatever nCellIndex is; OnCellShow sets the real one.
		mCellIndex = 0;
		mShowCount = 0;
		
		// The OverlappedGrid must sit on the same GameObject as the parent grid; without it, no
		// items are created.
		mItemGrid = parent.GetComponent<OverlappedGrid>();

		if (m_ItemMgr != null && mItemGrid != null)
		{
			m_ItemMgr.CreateItems(m_ItemCount, mItemGrid.ItemCtrl);
		}
	}

	public override void OnCellSelect(int nCellIndex)
	{
		// Only a cell whose index was stored by OnCellShow loads items; a mismatch is logged as an
		// error.
		if (mCellIndex == nCellIndex)
		{
			if (mItemGrid != null)
			{
				StartCoroutine(InitlUnitItems(mCellIndex, mItemGrid.InfoList.Count, mItemGrid.InfoList));
			}
			else
			{
				Debug.LogError("mItemGrid can not be null in UIOverlappedCellImp OnCellSelect.");
			}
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
			RefreshItem();
		}
		else
		{
			Debug.LogError("Overlapped cell refresh error!");
		}
	}
	
	public override void OnCellShow(int nCellIndex)
	{
		mCellIndex = nCellIndex;
		
		if (mItemGrid != null)
		{
			// Loading is turned on and off again within this one call.
			mItemGrid.Loading = true;
			if (m_ItemMgr != null)
			{
				OverlappedItemBase item = null;
				for (int i = 0; i < m_ItemCount; i++)
				{
					item = m_ItemMgr.GetItem(i);
					if (item != null)
					{
						// Only the first mShowCount slots are shown; after OnCellCreate or
						// OnCellHide this count is 0, so all slots are hidden.
						if (i < mShowCount)
						{
							item.gameObject.SetActive(true);
						}
						else
						{
							item.gameObject.SetActive(false);
						}
					}
				}
			}
			
			mItemGrid.Loading = false;
		}
		else
		{
			Debug.LogError("mItemGrid can not be null in  OnCellRefresh.");
		}
	}
	
	public override void OnCellHide()
	{	
		mCellIndex = 0;
		mShowCount = 0;
		HideItems();
	}
	
	#endregion

	#region Event

	public void RefreshState()
	{
		RefreshItem();
	}

	#endregion

	#region Private Method

	private void RefreshItem()
	{
		if (m_ItemMgr != null)
		{
			OverlappedItemBase item = null;
			// Only the slots that hold data are refreshed.
			for (int i = 0; i < mShowCount; i++) 
			{
				item = m_ItemMgr.GetItem(i);
				if (item != null)
				{
					item.RefreshItem();
				}
			}
		}
		else
		{
			Debug.LogError("mItemGrid can not be null in  OnCellRefresh.");
		}
	}

	void Awake()
	{
		if (m_ItemCount < 1)
		{
			m_ItemCount = 1;
		}
	}
	
	protected void OnDisable()
	{
		// Disabling the cell clears its index, count and items the same way OnCellHide does.
		OnCellHide();
	}

	// 依次设置商品显示状态
	private void HideItems()
	{
		if (m_ItemMgr != null)
		{
			for (int i = 0; i < m_ItemCount; ++i)
			{
				OverlappedItemBase item = m_ItemMgr.GetItem(i);
				if (item != null)
				{
					// Each slot's data is released with DestroyItem before the slot is
					// deactivated.
					item.DestroyItem();
					item.gameObject.SetActive(false);
				}
			}
		}
	}

	// 初始化mUnit子相关控件，依次设置商品显示状态
	private IEnumerator InitlUnitItems(int curPage, int nTotalCount, List<object> infoList)
	{
		if (mItemGrid != null)
		{
			mItemGrid.Loading = true;
		}

		mCellIndex = curPage;

		// Integer ceiling of count divided by items per page: 20 items at 8 per page gives 19 / 8
		// + 1 = 3 pages; an empty list gives 1 page, because -1 / 8 truncates to 0.
		int nTotalPage = (nTotalCount - 1) / m_ItemCount + 1;

		if (mParentGrid != null)
		{
			mParentGrid.SyncCell(curPage, nTotalPage);
		}

		if (mItemGrid != null)
		{
			mItemGrid.ItemCtrl.OnUpdatePage(curPage, nTotalPage);
			mItemGrid.UpdatePageLabel(curPage, nTotalPage);
			// The grid's arrow clicks and RefreshState now act on this cell.
			mItemGrid.SetCurUnit(this);
			mItemGrid.Loading = false;
		}

		// With those 20 items, page 2 covers indexes 16 to 23, clamped to 19, so mShowCount is 4;
		// for an empty list the range is 0 to -1 and mShowCount is 0.
		int startIndex = curPage * m_ItemCount;
		int endIndex = startIndex + m_ItemCount - 1;
		if (endIndex >= nTotalCount)
		{
			endIndex = nTotalCount - 1;
		}
		mShowCount = endIndex - startIndex + 1;

		HideItems();

		//隐藏完成后再进行设置
		yield return new WaitForEndOfFrame();

		int nIndex = 0;
		if (m_ItemMgr != null)
		{
			while(nIndex < mShowCount)
			{
				OverlappedItemBase curGoodsItem = m_ItemMgr.GetItem(nIndex);
				if (curGoodsItem != null)
				{
					curGoodsItem.gameObject.SetActive(true);
					// Slot nIndex gets the data at startIndex + nIndex; for example, slot 0 on
					// page 2 gets item 16.
					curGoodsItem.InitItem(infoList[startIndex + nIndex]);
				}
				++nIndex;
			}
		}
	}
	#endregion
}
