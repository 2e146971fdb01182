/*
 * Shows a vertical list of cells, one per data entry. Data is added with AddData, or removed with
 * ClearData, and is then shown by RefreshGrid. Cells are created only when the data outgrow them
 * and are never destroyed: surplus cells are hidden and used again later. Every cell is sent
 * OnCellCreate, OnCellAdd, OnCellShow and OnCellHide messages, and a cell without receivers
 * ignores them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolling list: one cell, a copy of m_CellPrefab, per data entry.
/// </summary>
public class UIDraggableGrid : MonoBehaviour
{
    public GameObject m_CellPrefab;
    public float m_CellHeight;

    /// <summary>
    /// Position of the first cell. It is used only when a cell is created, so it must be set before
    /// the RefreshGrid that creates the cells.
    /// </summary>
    private Vector3 m_Offset = Vector3.zero;
    /// <summary>
    /// The same list object goes to every new cell in OnCellCreate.
    /// </summary>
    private List<object> m_AttachData = new List<object>();
    private List<object> m_Data = new List<object>();
    private List<GameObject> m_Cells = new List<GameObject>();

    public void InitOffset(Vector3 offset)
    {
        m_Offset = offset;
    }

    public void AttachData(object data)
    {
        m_AttachData.Add(data);
    }

    public void AddData(object data)
    {
        m_Data.Add(data);
    }

    /// <summary>
    /// Cells stay in place; the next RefreshGrid hides those with no entry.
    /// </summary>
    public void ClearData()
    {
        m_Data.Clear();
    }

    public void RefreshGrid()
    {
        for (int i = 0; i < m_Data.Count; ++i)
        {
            // A cell is created only when i reaches the cell count, so cell i always shows entry
            // i.
            if (i == m_Cells.Count)
            {
                GameObject cell = (GameObject)Object.Instantiate(m_CellPrefab);
                cell.transform.parent = transform;
                // With a cell height of 80, cell 2 sits 160 below the offset.
                cell.transform.localPosition = m_Offset + new Vector3(0, -m_CellHeight * i, 0);
                cell.SendMessage("OnCellCreate", m_AttachData, SendMessageOptions.DontRequireReceiver);
                cell.SendMessage("OnCellAdd", SendMessageOptions.DontRequireReceiver);
                m_Cells.Add(cell);
            }
            m_Cells[i].SetActive(true);
            m_Cells[i].SendMessage("OnCellShow", m_Data[i], SendMessageOptions.DontRequireReceiver);
        }
        for (int i = m_Data.Count; i < m_Cells.Count; ++i)
        {
            // Only active cells get OnCellHide, so a cell that is already hidden is not told
            // twice.
            if (m_Cells[i].activeSelf)
            {
                m_Cells[i].SendMessage("OnCellHide", SendMessageOptions.DontRequireReceiver);
                m_Cells[i].SetActive(false);
            }
        }
    }
}
