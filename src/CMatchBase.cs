using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Logic.Room;
using UnityEngine;

/// <summary>
/// A match run on a time line: each element reached is sent by its function name to the receiver.
/// </summary>
public abstract class CMatchBase : MonoBehaviour
{
    [SerializeField]
    private bool m_bHasGuide;

    protected List<TimeLineElement> m_TimeLine = new List<TimeLineElement>();
    private GameObject m_TimeLineReceiver;
    private int m_nNextElement;
    private float m_fCurrentTime;
    private bool m_bRunning;
    private bool m_bPrepared;
    private bool m_bIsDancer;
    private byte[] m_Stage;

    protected int m_nMark;
    protected int m_nRoundMark;

    public static CMatchBase CurrentMatch { get; private set; }

    public bool HasGuide
    {
        get { return m_bHasGuide; }
    }

    public float CurrentTime
    {
        get { return m_fCurrentTime; }
    }

    public int Mark
    {
        get { return m_nMark; }
    }

    public int RoundMark
    {
        get { return m_nRoundMark; }
    }

    /// <summary>
    /// The stage the match reads: the one PrepareMatch gave, else the room's.
    /// </summary>
    protected byte[] Stage
    {
        get { return m_bPrepared ? m_Stage : RoomData.byteStage; }
    }

    /// <summary>
    /// Whether the local player dances: as PrepareMatch said, else whether it has a seat in the room.
    /// </summary>
    protected bool IsDancer
    {
        get { return m_bPrepared ? m_bIsDancer : RoomData.Me != null; }
    }

    void Awake()
    {
        CurrentMatch = this;
    }

    void OnDestroy()
    {
        if (CurrentMatch == this)
        {
            CurrentMatch = null;
        }
    }

    public abstract IEnumerator InitMatch();

    /// <summary>
    /// Sets up the next InitMatch for a match played outside a room, as the catwalk show's.
    /// </summary>
    public void PrepareMatch(bool isDancer, bool hasGuide, byte[] stage)
    {
        m_bPrepared = true;
        m_bIsDancer = isDancer;
        m_bHasGuide = hasGuide;
        m_Stage = stage;
    }

    public void BeginMatch()
    {
        StartCoroutine(InitMatch());
    }

    public void ResetTimeLine()
    {
        m_bRunning = false;
        m_TimeLine.Clear();
    }

    public void CancelMatch()
    {
        OnHideMatch();
    }

    /// <summary>
    /// Elements of equal time keep the order they were added in.
    /// </summary>
    protected void BeginTimeLine(GameObject receiver)
    {
        m_TimeLine = m_TimeLine.OrderBy(e => e.m_Time).ToList();
        m_TimeLineReceiver = receiver;
        m_nNextElement = 0;
        m_fCurrentTime = 0;
        m_nMark = 0;
        m_nRoundMark = 0;
        m_bRunning = true;
    }

    public virtual void OnHideMatch()
    {
        m_bRunning = false;
        m_TimeLine.Clear();
    }

    void Update()
    {
        if (!m_bRunning)
        {
            return;
        }
        m_fCurrentTime += Time.deltaTime;
        while (m_bRunning && m_nNextElement < m_TimeLine.Count && m_TimeLine[m_nNextElement].m_Time <= m_fCurrentTime)
        {
            TimeLineElement tle = m_TimeLine[m_nNextElement++];
            m_TimeLineReceiver.SendMessage(tle.m_FuncName, tle);
        }
        if (m_nNextElement >= m_TimeLine.Count)
        {
            m_bRunning = false;
        }
    }
}
