using UnityEngine;

/// <summary>
/// The behaviour of the loaded scene, reached as Current; its camera pivot follows the focused player.
/// </summary>
public class CSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_CameraPivot;
    [SerializeField]
    private CSceneCamera m_CameraControl;

    private Transform m_FocusTarget;

    public static CSceneBehaviour Current { get; private set; }

    public CSceneCamera CameraControl
    {
        get { return m_CameraControl; }
    }

    void Awake()
    {
        Current = this;
    }

    void OnDestroy()
    {
        if (Current == this)
        {
            Current = null;
        }
    }

    public void CameraInFocus(Transform target)
    {
        m_FocusTarget = target;
    }

    public void CameraNoFocus()
    {
        m_FocusTarget = null;
    }

    void LateUpdate()
    {
        if (m_FocusTarget != null && m_CameraPivot != null)
        {
            m_CameraPivot.position = m_FocusTarget.position;
        }
    }
}
