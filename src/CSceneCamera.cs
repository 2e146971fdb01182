using UnityEngine;

/// <summary>
/// The camera of a scene; its spring control keeps it following the player.
/// </summary>
public class CSceneCamera : MonoBehaviour
{
    [SerializeField]
    private SpringCameraControl m_SpringControl;

    public Transform Trans
    {
        get { return transform; }
    }

    public SpringCameraControl SpringControl
    {
        get { return m_SpringControl; }
    }
}
