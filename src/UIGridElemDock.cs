using UnityEngine;

/// <summary>
/// Docks the active children of its object one under another, a cell height apart, in child order.
/// </summary>
public class UIGridElemDock : MonoBehaviour
{
    [SerializeField]
    private float m_CellHeight = 0;

    public void Refresh()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0, -m_CellHeight * index, 0);
                ++index;
            }
        }
    }
}
