using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A match run on a time line: when the match time reaches an element, the element is sent by
/// its function name to the receiver the match began with.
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

    protected int m_nMark;
    protected int m_nRoundMark;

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

    public abstract IEnumerator InitMatch();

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
