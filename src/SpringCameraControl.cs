using UnityEngine;

/// <summary>
/// Keeps its object at a fixed offset from the tracked player; with no player it stays put.
/// </summary>
public class SpringCameraControl : MonoBehaviour
{
    [SerializeField]
    private Vector3 m_Offset;

    public Transform PlayerTran { get; set; }

    void LateUpdate()
    {
        if (PlayerTran != null)
        {
            transform.position = PlayerTran.position + m_Offset;
        }
    }
}
