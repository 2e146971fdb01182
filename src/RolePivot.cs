using UnityEngine;

/// <summary>
/// The points of a player that effects hang on; the fixed one stays at the player's root and does
/// not follow the body's animation.
/// </summary>
public class RolePivot
{
    private Transform m_PivotFixed;

    public RolePivot(Transform player)
    {
        m_PivotFixed = new GameObject("PivotFixed").transform;
        m_PivotFixed.parent = player;
        m_PivotFixed.localPosition = Vector3.zero;
    }

    public Transform PivotFixed
    {
        get { return m_PivotFixed; }
    }
}
