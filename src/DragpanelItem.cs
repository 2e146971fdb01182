using UnityEngine;

/// <summary>
/// Base of the items that a drag panel shows.
/// </summary>
public class DragpanelItem : MonoBehaviour
{
    protected bool m_HasInit = false;

    public virtual UIDragPanelContents DragPanelContents { get { return null; } }

    public bool HasInit()
    {
        return m_HasInit;
    }
}
