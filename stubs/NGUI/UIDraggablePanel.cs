// Stand-in for NGUI's UIDraggablePanel: a scroll view; holds how far its content is dragged.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
    public Vector3 m_DragOffset = Vector3.zero;

    public void ResetPosition()
    {
        m_DragOffset = Vector3.zero;
    }
}
