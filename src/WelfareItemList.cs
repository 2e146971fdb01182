/*
 * Builds the welfare row from a reusable item cache. It asks the factory for a handler per welfare
 * type and shows only the open ones. One frame later it either scrolls the panel to a chosen entry
 * or resets the panel's position.
 */
using UnityEngine;
using System.Collections;

public class WelfareItemList : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_DragPanel;
    [SerializeField]
    private UISimpleGrid m_WelfareGrid;
    [SerializeField]
    private GameObject m_WelfarePrefab;
    [SerializeField]
    private Transform m_Dock;

    private DragpanelItemCache<WelfareItem> m_ItemCache;

    /// <summary>
    /// Rebuilds the row from the cache, adding one item per open welfare type in enum order from
    /// Checkin up to Max.
    /// </summary>
    public void InitWelfareList(bool needJump, EWelfareType curWelType)
    {
        // The cache is created on first use and reused on every later rebuild.
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<WelfareItem>(m_WelfarePrefab, m_WelfareGrid, m_DragPanel);
        }

        m_ItemCache.ResetCache();
        // Stays at zero when the requested type is not open, so a jump would then target the
        // origin.
        Vector3 destPos = Vector3.zero;

        IWelfare welfare;
        for (EWelfareType welType = EWelfareType.Checkin; welType < EWelfareType.Max; welType++)
        {
            welfare = WalfareFactory.GetWalfareByType(welType);
            if (welfare != null && welfare.IsOpening())
            {
                WelfareItem welItem = m_ItemCache.OccupyItem();
                if (welItem != null)
                {
                    // Panel show wiring is done once per pooled item, and reused items skip it.
                    if (!welItem.HasInit())
                    {
                        welItem.SetDragablePanelItemShow(m_DragPanel);
                    }

                    welItem.InitWelfareItem(welfare.GetSpritName(), welType, welfare.GetState());

                    if (welType == curWelType)
                    {
                        destPos = welItem.transform.position;
                    }
                }
            }
        }

        StartCoroutine(SetPanelPosition(needJump, destPos));
    }

    private IEnumerator SetPanelPosition(bool needJump, Vector3 destPos)
    {
        // Waits one frame, so the panel moves only after this frame's rebuild.
        yield return 1;

        if (needJump)
        {
            m_DragPanel.JumpToDestPosition(destPos, m_Dock.position);
        }
        else
        {
            m_DragPanel.ResetPosition();
        }
    }


    public void ReleaseWelfareItem()
    {
        // Walks every item the cache holds, and items without an icon name skip the release.
        for (int i = 0; i < m_ItemCache.ItemList.Count; i++)
        {
            m_ItemCache.ItemList[i].ReleaseWelfareTex();
        }
    }
}
