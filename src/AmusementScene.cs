using UnityEngine;

/// <summary>
/// The amusement room scene: where the undersea boat docks.
/// </summary>
public class AmusementScene : IScenceType
{
    [SerializeField]
    private Transform m_UnderseaBoatDock;

    public Transform GetUnderseaBoatDockTrans()
    {
        return m_UnderseaBoatDock;
    }
}
