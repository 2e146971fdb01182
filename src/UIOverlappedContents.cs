using UnityEngine;

/// <summary>
/// Marks a part of an overlapped grid's cell that drags the grid; a cell switched off stays in place.
/// </summary>
public class UIOverlappedContents : MonoBehaviour
{
}
