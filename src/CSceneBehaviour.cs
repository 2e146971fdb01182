using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The behaviour on a loaded scene's root, reached as Current.
/// </summary>
public class CSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_CameraPivot;
    [SerializeField]
    private CSceneCamera m_CameraControl;
    [SerializeField]
    private IStandPlayerPosition[] m_StandPlayerPosition = new IStandPlayerPosition[0];
    [SerializeField]
    private PlayMakerFSM[] m_DanceEffect = new PlayMakerFSM[0];

    private Transform m_FocusTarget;

    public static CSceneBehaviour Current { get; private set; }

    public CSceneCamera CameraControl
    {
        get { return m_CameraControl; }
    }

    public IStandPlayerPosition[] StandPlayerPosition
    {
        get { return m_StandPlayerPosition; }
    }

    public PlayMakerFSM[] DanceEffect
    {
        get { return m_DanceEffect; }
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

    /// <summary>
    /// A fixed camera does not turn with the gyro.
    /// </summary>
    public void CameraFixed(bool bFixed)
    {
        foreach (GyroRotate gyroRotate in GetComponentsInChildren<GyroRotate>(true))
        {
            gyroRotate.enabled = !bFixed;
        }
    }

    /// <summary>
    /// Null when the scene has no event item of that ID.
    /// </summary>
    public ISceneEventItem GetSceneEventItemByID(SceneEventID id)
    {
        foreach (ISceneEventItem item in GetComponentsInChildren<ISceneEventItem>())
        {
            if (item.ID == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Null when the scene has no item of that index.
    /// </summary>
    public ISceneItem GetSceneObjByIndex(int index)
    {
        foreach (ISceneItem item in GetComponentsInChildren<ISceneItem>())
        {
            if (item.ItemIndex == index)
            {
                return item;
            }
        }
        return null;
    }

    void LateUpdate()
    {
        if (m_FocusTarget != null && m_CameraPivot != null)
        {
            m_CameraPivot.position = m_FocusTarget.position;
        }
    }
}
