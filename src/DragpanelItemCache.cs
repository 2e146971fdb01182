using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items of a drag panel's grid, made from one prefab and reused: a reset frees them all, an
/// occupy takes the next free one or adds a new one to the grid.
/// </summary>
public class DragpanelItemCache<T> where T : DragpanelItem
{
    private GameObject m_ItemPrefab;
    private UISimpleGrid m_Grid;
    private UIDraggablePanel m_DragPanel;
    private List<T> m_ItemList = new List<T>();
    private int m_UsedCount = 0;

    public DragpanelItemCache(GameObject itemPrefab, UISimpleGrid grid, UIDraggablePanel dragPanel)
    {
        m_ItemPrefab = itemPrefab;
        m_Grid = grid;
        m_DragPanel = dragPanel;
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
            go.transform.localScale = Vector3.one;
            item = go.GetComponent<T>();
            if (item == null)
            {
                Object.Destroy(go);
                return null;
            }
            if (item.DragPanelContents != null)
            {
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
