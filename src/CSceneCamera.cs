using UnityEngine;

/// <summary>
/// The camera of a scene, and its spring control that keeps it following the player.
/// </summary>
public class CSceneCamera : MonoBehaviour
{
    [SerializeField]
    private SpringCameraControl m_SpringControl;
    [SerializeField]
    private Camera m_TargetCamera;

    public Transform Trans
    {
        get { return transform; }
    }

    public Camera TargetCamera
    {
        get { return m_TargetCamera; }
    }

    public SpringCameraControl SpringControl
    {
        get { return m_SpringControl; }
    }
}
