/*
 * Wraps the overlapped grid that lists bag items and a loading indicator. Setting Loading shows or
 * hides the spinner and its input-blocking collider together. ReinitList builds the grid once and
 * later only reinitialises it, and the first build can be forced again by setting HasInit to
 * false.
 */
using UnityEngine;

public class ItemBag_ItemList : MonoBehaviour 
{
    [SerializeField]
    private UIOverlappedGrid m_Grid;
    [SerializeField]
    private UISprite m_LoadingAni;
    [SerializeField]
    private BoxCollider m_LoadingBlock;
    [SerializeField]
    private ArrangeAni m_ArrangeAni;
    private bool m_HasInit;
    private bool m_Loading;

    public bool HasInit
    {
        get
        {
            return m_HasInit;
        }
        set
        {
            m_HasInit = value;
        }
    }

    public bool Loading
    {
        set
        {
            m_Loading = value;
            m_LoadingAni.gameObject.SetActive(m_Loading);
            m_LoadingBlock.gameObject.SetActive(m_Loading);
        }
    }

    public ArrangeAni ArrangeAnimation
    {
        get
        {
            return m_ArrangeAni;
        }
    }

    /// <summary>
    /// nPage is used only for the first build; later calls ignore it.
    /// </summary>
    public void ReinitList(int nPage)
    {
        if (m_HasInit == false)
        {
            m_HasInit = true;
            m_Grid.InitGrid(nPage);
        }
        else
        {
            m_Grid.ReInitGrid();
        }
    }

    public void ShowList()
    {
        m_Grid.ShowGrid();
    }

    public void RefreshCurrent()
    {
        m_Grid.RefreshCell();
    }
}
