/*
 * Wraps a UIOverlappedGrid with paging data and controls. RefreshGrid copies the item data into
 * InfoList and then builds or rebuilds the grid. The page cell (UIOverlappedCellImp) reads
 * InfoList and ItemCtrl, registers itself through SetCurUnit and calls UpdatePageLabel to set the
 * page text and arrows. The Loading property toggles a spinner sprite and a collider object
 * together. OnClickNext and OnClickPre slide the current cell sideways, then ask the grid to move
 * one page.
 */
using UnityEngine;
using System.Collections.Generic;

public class OverlappedGrid : MonoBehaviour
{
	[SerializeField]
	private UIOverlappedGrid m_OverlappedGrid;
	[SerializeField]
	private UISprite m_LoadingAni;
	[SerializeField]
	private BoxCollider m_LoadingBlock;
	[SerializeField]
	private UILabel mLabelPage;
	[SerializeField]
	private GameObject m_ArrowPre;
	[SerializeField]
	private GameObject m_ArrowNext;

	[SerializeField]
	private IOvrelappedItemCtrl m_ItemCtrl;
	
	/// <summary>
	/// Private copy of the last list passed to RefreshGrid; cells index into it by page.
	/// </summary>
	private List<object> m_InfoList = new List<object>();

	/// <summary>
	/// The first RefreshGrid builds the grid with InitGrid(2); later calls only run ReInitGrid.
	/// </summary>
	private bool mHasInited = false;

	private TweenPosition m_TweenPos = null;

	/// <summary>
	/// The cell showing the current page, set by SetCurUnit; the arrow clicks and RefreshState act
	/// on it.
	/// </summary>
	private UIOverlappedCellImp m_Unit = null;
	
	public bool Loading
	{
		// Write-only: shows or hides the animation and the block together, and logs a warning for
		// each one that is missing.
		set	
		{
			if (m_LoadingAni != null)
			{
				m_LoadingAni.gameObject.SetActive(value);
			}
			else
			{
				Debug.LogWarning("Can not find mall goods loading animation");
			}
			
			if (m_LoadingBlock != null)
			{
				m_LoadingBlock.gameObject.SetActive(value);
			}
			else
			{
				Debug.LogWarning("Can not find mall goods loading Block");
			}
		}
	}
	
	public List<object> InfoList
	{
		get
		{
			return m_InfoList;
		}
	}

	public IOvrelappedItemCtrl ItemCtrl
	{
		get
		{
			return m_ItemCtrl;
		}
	}

	void Awake()
	{
		// Starts with loading hidden.
		Loading = false;
	}

	public void RefreshGrid(List<object> infoList)
	{
		// The new data is stored before the grid is built or rebuilt.
		StoreNewGoodsList(infoList);

		if (mHasInited == false)
		{
			mHasInited = true;
			InitList(2);
		}
		else
		{
			ReInitList();
		}

	}

	public void RefreshState()
	{
		if (m_Unit != null)
		{
			m_Unit.RefreshState();
		}
	}

	public void UpdatePageLabel(int curPage, int totalPage)
	{
		if (mLabelPage != null)
		{
			// curPage is zero-based, so page 0 of 3 shows "1/3"; the previous arrow is hidden on
			// the first page and the next arrow on the last one (curPage 2 of 3).
			mLabelPage.text = string.Format("{0}/{1}", curPage + 1, totalPage);
		}

		if (m_ArrowPre != null)
		{
			bool state = curPage > 0;
			m_ArrowPre.SetActive(state);
		}

		if (m_ArrowNext != null)
		{
			bool state = curPage + 1 < totalPage;
			m_ArrowNext.SetActive(state);
		}
	}

	private void InitList(int nPage)
	{
		m_OverlappedGrid.InitGrid(nPage);
	}
	
	private void ReInitList()
	{
		m_OverlappedGrid.ReInitGrid();
	}

	private void StoreNewGoodsList(List<object> infoList)
	{
		// Copies the elements into the grid's own list, so later changes to the caller's list are
		// not seen; a null list makes AddRange throw.
		m_InfoList.Clear();
		m_InfoList.AddRange(infoList);
	}

	public void SetCurUnit(UIOverlappedCellImp cell)
	{
		m_Unit = cell;
	}

	#region mesh event
	private void OnClickNext()
	{
		// Needs a current unit set by SetCurUnit; the cell slides to x = -170 over 0.2 s, and
		// ShowNextPage runs when the tween finishes.
		m_TweenPos = TweenPosition.Begin(m_Unit.gameObject, 0.2f, new Vector3(-170, 0, 0));
		m_TweenPos.onFinished = ShowNextPage;
	}

	private void OnClickPre()
	{
		m_TweenPos = TweenPosition.Begin(m_Unit.gameObject, 0.2f, new Vector3(170, 0, 0));
		m_TweenPos.onFinished = ShowPrePage;
	}
	#endregion
		
	#region private method
	private void ShowNextPage(UITweener tween)
	{
		m_OverlappedGrid.DragNext();
		// After the drag, the grid is released with Press(false).
		m_OverlappedGrid.Press(false);
	}

	private void ShowPrePage(UITweener tween)
	{
		m_OverlappedGrid.DragPrevious();
		m_OverlappedGrid.Press(false);
	}
	#endregion
}
