using UnityEngine;

/// <summary>
/// Base of the items that a drag panel shows.
/// </summary>
public class DragpanelItem : MonoBehaviour
{
}
