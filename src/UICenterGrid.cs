using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of items laid out around its centre, one cell width apart.
/// </summary>
public class UICenterGrid : MonoBehaviour
{
    [SerializeField]
    private float m_fCellWidth = 0;

    private List<GameObject> m_listItem = new List<GameObject>();

    public void Clear()
    {
        m_listItem.Clear();
    }

    public void AddItemToGrid(GameObject item)
    {
        m_listItem.Add(item);
    }

    public void RepositionNow()
    {
        for (int i = 0; i < m_listItem.Count; ++i)
        {
            m_listItem[i].transform.localPosition = new Vector3((i - (m_listItem.Count - 1) * 0.5f) * m_fCellWidth, 0, 0);
        }
    }
}
