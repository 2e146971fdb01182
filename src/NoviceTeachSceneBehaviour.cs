/*
 * Supports a novice tutorial scene. Awake hides every stand point, StartWelcome fires the control
 * FSM, and PlayMaker callbacks are forwarded to a Target GameObject with SendMessage. It also
 * exposes cartoon and style texture wrappers with their name prefixes for callers. Target must be
 * set before the FSM reaches the style or finish callbacks, otherwise they only log an error.
 */
using UnityEngine;

// Unity 的序列化支持没有自定义数据类型使用的便利性高，所以用此包装类
[System.Serializable]
public class NoviceUITexture
{
    [SerializeField]
    public UITexture m_UITexture;

    [SerializeField]
    public string m_strTexName;
}

// Unity 新手教学需要的管理类
public class NoviceTeachSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform m_StandMainPlayer;

    [SerializeField]
    private Transform[] m_StandNpcPlayer;

    [SerializeField]
    private PlayMakerFSM m_NoviceTeachCtrlFSM;

    [SerializeField]
    private PlayMakerFSM m_NameFSM;

    /// <summary>
    /// Receives the forwarded callbacks. It is settable so callers can choose which object handles
    /// them.
    /// </summary>
    [SerializeField]
    private GameObject m_Target;

    [SerializeField]
    private GameObject m_UIroot;

    // 下列成员变量是新手卡通动画用的
    [SerializeField]
    private NoviceUITexture[] m_ArrayCartoon;

    [SerializeField]
    private string m_BoyStyleTexNamePrefix;

    [SerializeField]
    private string m_GirlStyleTexNamePrefix;

    [SerializeField]
    private NoviceUITexture[] m_ArrayStyle;

    public GameObject Target
    {

        get { return m_Target; }
        set { m_Target = value; }
    }

    public Transform StandMainPlayer
    {
        get { return m_StandMainPlayer; }
    }
    /// <summary>
    /// Name fsm of novice teaching
    /// </summary>
    public PlayMakerFSM NameFSM
    {
        get { return m_NameFSM; }
    }
    /// <summary>
    /// Control fsm of novice teaching
    /// </summary>
    public PlayMakerFSM NoviceTeachCtrlFsm
    {
        get { return m_NoviceTeachCtrlFSM; }
    }
    /// <summary>
    /// Char position of npc
    /// </summary>
    public Transform[] StandNpcPlayer
    {
        get { return m_StandNpcPlayer; }
    }

    // 下面是取新手界面UI物体
    public GameObject UIObject
    {
        get { return m_UIroot; }
    }

    // 下面是得到脸部艺术文字动画需要的数据
    public string BoyStyleTexNamePrefix
    {
        get { return m_BoyStyleTexNamePrefix; }
    }

    public string GirlStyleTexNamePrefix
    {
        get { return m_GirlStyleTexNamePrefix; }
    }

    public NoviceUITexture[] ArrayCartoon
    {
        get { return m_ArrayCartoon; }
    }

    public NoviceUITexture[] ArrayStyle
    {
        get { return m_ArrayStyle; }
    }

    // Use this for initialization
    void Awake()
    {
        // to disable all player position
        if (m_StandMainPlayer != null)
        {
            // Each stand point is null-checked, so empty inspector slots are skipped. Only
            // OnShowplayer turns one back on, and only the main one.
            m_StandMainPlayer.gameObject.SetActive(false);
        }
        if (m_StandNpcPlayer != null)
        {
            foreach (Transform trans in m_StandNpcPlayer)
            {
                if (trans != null)
                {
                    trans.gameObject.SetActive(false);
                }
            }
        }
    }

    public void StartWelcome()
    {
        if (m_NoviceTeachCtrlFSM != null)
        {
            // The event name must match a transition defined in the control FSM.
            m_NoviceTeachCtrlFSM.SendEvent("start_nt");
        }
    }

    // playMaker Call Back 
    void OnSelectStyle()
    {
        // StyleIndex is read from the name FSM, not the control FSM, so m_NameFSM must be
        // assigned.
        int index = NameFSM.FsmVariables.GetFsmInt("StyleIndex").Value;
        if (Target != null)
            Target.SendMessage("OnSelectStyle", index, SendMessageOptions.DontRequireReceiver);
        else
            Debug.LogError("NoviceCartoonTexture Target is null");
    }
    // playMaker Call Back 
    void Onfinishnt()
    {
        if (Target != null)
            Target.SendMessage("OnWelcomEndEvent", SendMessageOptions.DontRequireReceiver);
        else
            Debug.LogError("NoviceCartoonTexture Target is null");
    }
    // playMaker Call Back 
    void OnShowplayer()
    {
        // Unlike Awake, this does not check for null, so the main stand point must be assigned.
        m_StandMainPlayer.gameObject.SetActive(true);
    }
}
