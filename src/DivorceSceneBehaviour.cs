using UnityEngine;

/// <summary>
/// Indicate this is Divorce scene manager
/// </summary>
public class DivorceSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_StandBoyPlayer;

    [SerializeField]
    private Transform m_StandGirlPlayer;

    [SerializeField]
    private Transform m_StandThirdPlayer;

    [SerializeField]
    private PlayMakerFSM m_DivorceCtrlFSM;

    [SerializeField]
    private GameObject m_UIRoot;

    [SerializeField]
    private AudioSource m_AudioSource;

    /// <summary>
    /// 男友位置
    /// </summary>
    public Transform StandBoyPlayer
    {
        // Boyfriend's stand position.
        get { return m_StandBoyPlayer; }
    }

    /// <summary>
    /// 女友位置
    /// </summary>
    public Transform StandGirlPlayer
    {
        // Girlfriend's stand position.
        get { return m_StandGirlPlayer; }
    }

    /// <summary>
    /// 第三者位置
    /// </summary>
    public Transform StandThirdPlayer
    {
        // Third party's stand position.
        get { return m_StandThirdPlayer; }
    }

    /// <summary>
    /// Control fsm of Divorce
    /// </summary>
    public PlayMakerFSM DivorceCtrlFSM
    {
        get { return m_DivorceCtrlFSM; }
    }

    public GameObject UIRoot
    {
        get { return m_UIRoot; }
    }

    /// <summary>
    /// 声音播放
    /// </summary>
    public AudioSource Audio
    {
        // Audio source for this scene.
        get
        {
            return m_AudioSource;
        }
    }
}
