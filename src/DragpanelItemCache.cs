/*
 * Pools the items of a drag panel grid. OccupyItem hands out pooled items in order and makes a new
 * one from the prefab only when all are in use. ResetCache hides every item and starts handing out
 * from the first again, without destroying any.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A drag panel grid's items, made from one prefab and reused: a reset frees them all.
/// </summary>
public class DragpanelItemCache<T> where T : DragpanelItem
{
    private GameObject m_ItemPrefab;
    private UISimpleGrid m_Grid;
    private UIDraggablePanel m_DragPanel;
    private Vector3 m_Shifting = Vector3.zero;
    private List<T> m_ItemList = new List<T>();
    /// <summary>
    /// How many items from the start of m_ItemList are in use; it never exceeds the list's count.
    /// </summary>
    private int m_UsedCount = 0;

    public DragpanelItemCache(GameObject itemPrefab, UISimpleGrid grid, UIDraggablePanel dragPanel)
    {
        m_ItemPrefab = itemPrefab;
        m_Grid = grid;
        m_DragPanel = dragPanel;
    }

    public DragpanelItemCache(GameObject itemPrefab, UISimpleGrid grid, Vector3 shifting)
    {
        m_ItemPrefab = itemPrefab;
        m_Grid = grid;
        m_Shifting = shifting;
    }

    public List<T> ItemList
    {
        get { return m_ItemList; }
    }

    public void ResetCache()
    {
        m_UsedCount = 0;
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            m_ItemList[i].OnHideItem();
            m_ItemList[i].gameObject.SetActive(false);
        }
    }

    public T OccupyItem()
    {
        T item = null;
        if (m_UsedCount < m_ItemList.Count)
        {
            item = m_ItemList[m_UsedCount];
        }
        else if (m_ItemPrefab != null)
        {
            GameObject go = (GameObject)Object.Instantiate(m_ItemPrefab);
            m_Grid.AddItemToGrid(go);
            // The offset is added after the grid places the item; with the first constructor it is
            // zero.
            go.transform.localPosition += m_Shifting;
            go.transform.localScale = Vector3.one;
            item = go.GetComponent<T>();
            // A prefab without a T component gives null and leaves the pool unchanged; a full pool
            // with no prefab also gives null.
            if (item == null)
            {
                Object.Destroy(go);
                return null;
            }
            if (item.DragPanelContents != null)
            {
                // With the second constructor no panel was given, so null is assigned.
                item.DragPanelContents.draggablePanel = m_DragPanel;
            }
            m_ItemList.Add(item);
        }
        if (item != null)
        {
            item.gameObject.SetActive(true);
            m_UsedCount++;
        }
        return item;
    }
}
