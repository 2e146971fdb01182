using UnityEngine;

/// <summary>
/// A note on screen: rates a hit by its distance from the beat, and ends as a Miss once the beat is past.
/// </summary>
public class COsuOpBaseMono : MonoBehaviour
{
    // Largest distance from the beat, in seconds, for Perfect, Good, Cool and Bad.
    private static readonly float[] s_RankWindows = { 0.1f, 0.2f, 0.3f, 0.4f };
    private static readonly BeatResultRank[] s_WindowRanks = { BeatResultRank.Perfect, BeatResultRank.Good, BeatResultRank.Cool, BeatResultRank.Bad };

    [SerializeField]
    private GameObject m_Guide;

    public COsuAnimation m_MatchAni;

    private COsuOperator m_Operator;
    private float m_fElapsed;
    private bool m_bEnd = true;

    public COsuOperator Operator
    {
        get { return m_Operator; }
        set { m_Operator = value; }
    }

    public bool IsEnd
    {
        get { return m_bEnd; }
    }

    /// <summary>
    /// foffset is the show time minus the match time, so a late note starts partway through.
    /// </summary>
    public virtual void ReInitOsuOp(bool bCrazy, float foffset)
    {
        m_fElapsed = -foffset;
        m_bEnd = false;
        if (m_Guide != null)
        {
            m_Guide.SetActive(bCrazy);
        }
    }

    protected BeatResultRank CalutRank()
    {
        float fDistance = Mathf.Abs(m_fElapsed - COsuOperator.ApproachTime);
        for (int i = 0; i < s_RankWindows.Length; i++)
        {
            if (fDistance <= s_RankWindows[i])
            {
                return s_WindowRanks[i];
            }
        }
        return BeatResultRank.Miss;
    }

    public virtual void OnEnd(BeatResultRank nRank)
    {
        m_bEnd = true;
        m_MatchAni.OnOperatorEnd(gameObject, m_Operator, nRank);
        gameObject.SetActive(false);
        m_MatchAni.ReleaseOperator(gameObject);
    }

    void Update()
    {
        if (m_bEnd)
        {
            return;
        }
        m_fElapsed += Time.deltaTime;
        if (m_fElapsed - COsuOperator.ApproachTime > s_RankWindows[s_RankWindows.Length - 1])
        {
            OnEnd(BeatResultRank.Miss);
        }
    }
}
