using UnityEngine;

/// <summary>
/// The behaviour on a loaded scene's root: its stand positions, its dance effects and its camera.
/// </summary>
public class CSceneBehaviour : MonoBehaviour
{
    private static CSceneBehaviour s_Current = null;

    [SerializeField]
    private IStandPlayerPosition[] m_StandPlayerPosition;

    [SerializeField]
    private PlayMakerFSM[] m_DanceEffect;

    public static CSceneBehaviour Current
    {
        get { return s_Current; }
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
        s_Current = this;
    }

    void OnDestroy()
    {
        if (s_Current == this)
        {
            s_Current = null;
        }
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
}
