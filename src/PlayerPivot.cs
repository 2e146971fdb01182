using UnityEngine;

/// <summary>
/// The points on a player's body that things hang on.
/// </summary>
public class PlayerPivot : MonoBehaviour
{
    [SerializeField]
    private Transform m_PivotLookCamera;

    public Transform PivotLookCamera
    {
        get { return m_PivotLookCamera; }
        set { m_PivotLookCamera = value; }
    }
}
