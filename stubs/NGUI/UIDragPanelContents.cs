// Stand-in for NGUI's UIDragPanelContents: lets a drag on this object move its draggable panel.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;
}
