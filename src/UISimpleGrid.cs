using UnityEngine;

/// <summary>
/// A row of items, one cell width apart, in the order they were added.
/// </summary>
public class UISimpleGrid : MonoBehaviour
{
    [SerializeField]
    private float m_CellWidth = 0;

    private int m_nItemCount = 0;

    public float CellWidth
    {
        get { return m_CellWidth; }
    }

    public void AddItemToGrid(GameObject item)
    {
        item.transform.parent = transform;
        item.transform.localPosition = new Vector3(m_nItemCount * m_CellWidth, 0, 0);
        ++m_nItemCount;
    }
}
