// Stand-in for NGUI's UIDraggablePanel: a clipped panel whose contents are moved by dragging.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    private Vector3 m_StartPos;
    private bool m_StartKept = false;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    void Awake()
    {
        KeepStart();
    }

    private void KeepStart()
    {
        if (!m_StartKept)
        {
            m_StartPos = transform.localPosition;
            m_StartKept = true;
        }
    }

    /// <summary>
    /// Back to where the panel started, the first item at its top-left.
    /// </summary>
    public void ResetPosition()
    {
        KeepStart();
        transform.localPosition = m_StartPos;
    }

    /// <summary>
    /// Moves the panel so that the point at destPos comes to dockPos (world positions).
    /// </summary>
    public void JumpToDestPosition(Vector3 destPos, Vector3 dockPos)
    {
        KeepStart();
        transform.position = transform.position + (dockPos - destPos);
    }
}
