using UnityEngine;

/// <summary>
/// The points of a player that effects hang on: the fixed one stays at the root, the other faces the camera.
/// </summary>
public class RolePivot
{
    private Transform m_PivotFixed;
    private Transform m_PivotLookCamera;

    public RolePivot(Transform player)
    {
        m_PivotFixed = new GameObject("PivotFixed").transform;
        m_PivotFixed.parent = player;
        m_PivotFixed.localPosition = Vector3.zero;
        m_PivotLookCamera = new GameObject("PivotLookCamera").transform;
        m_PivotLookCamera.parent = player;
        m_PivotLookCamera.localPosition = Vector3.zero;
    }

    public Transform PivotFixed
    {
        get { return m_PivotFixed; }
    }

    public Transform PivotLookCamera
    {
        get { return m_PivotLookCamera; }
    }
}
