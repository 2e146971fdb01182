using UnityEngine;

/// <summary>
/// The match's top bar: the running mark and the mark of the last finished round.
/// </summary>
public class MatchTopInfoCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelMark;
    [SerializeField]
    private UILabel m_LabelRoundMark;

    private CMatchBase m_Match;

    public void Init(bool bShow, CMatchBase match)
    {
        m_Match = match;
        gameObject.SetActive(bShow);
    }

    void Update()
    {
        if (m_Match != null)
        {
            m_LabelMark.text = m_Match.Mark.ToString();
            m_LabelRoundMark.text = m_Match.RoundMark.ToString();
        }
    }
}
