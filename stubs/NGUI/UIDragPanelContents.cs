// Stand-in for NGUI's UIDragPanelContents: passes drags on a widget to the scroll view it names.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
    public UIDraggablePanel draggablePanel;
}
