using UnityEngine;

/// <summary>
/// One note of an osu stage: its kind, its beat time, where it shows, and whether it closes its round.
/// </summary>
public class COsuOperator
{
    // Seconds a note shows before its beat.
    public const float ApproachTime = 1.2f;

    private EOSU_OPERATOR_TYPE m_OpType;
    private int m_nRound;
    private float m_fBeatTime;
    private Vector3 m_Position;

    public COsuOperator(EOSU_OPERATOR_TYPE eType, int nRound, float fBeatTime, Vector3 vPosition)
    {
        m_OpType = eType;
        m_nRound = nRound;
        m_fBeatTime = fBeatTime;
        m_Position = vPosition;
    }

    public EOSU_OPERATOR_TYPE OpType
    {
        get { return m_OpType; }
    }

    public int Round
    {
        get { return m_nRound; }
    }

    public float BeatTime
    {
        get { return m_fBeatTime; }
    }

    public bool IsKeyBall { get; set; }

    public virtual void InitGameObject(GameObject go, OsuMatchType eMatchType)
    {
        go.transform.localPosition = m_Position;
    }
}
