/*
 * Lays the room's stage on a time line for the osu animation: Ready and Go, a count-in at each
 * round time but the last, a round start and a show per note, and the match end at the last round
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Logic.Room;
using UnityEngine;

/// <summary>
/// The osu match of a room: lays the room's stage on the time line for the osu animation.
/// </summary>
public class COsuMatch : CMatchBase
{
    // Seconds from the match start to the Go after Ready.
    private const float GoTime = 1f;

    [SerializeField]
    protected COsuAnimation m_OsuAnimation;

    private COsuStageInfo m_StageInfo;

    public COsuStageInfo OsuStageInfo
    {
        get { return m_StageInfo; }
    }

    /// <summary>
    /// A stage that can not be read leaves the match unstarted.
    /// </summary>
    public override IEnumerator InitMatch()
    {
        m_TimeLine.Clear();
        m_StageInfo = COsuStageInfo.Parse(Stage);
        if (m_StageInfo == null)
        {
            Debug.LogError("COsuMatch InitMatch, the room's stage can not be read.");
            yield break;
        }
        yield return null;

        m_TimeLine.Add(new TimeLineElement(0, "OnStartCountDown", MatchCountDown.Ready));
        m_TimeLine.Add(new TimeLineElement(GoTime, "OnStartCountDown", MatchCountDown.Go));
        List<float> roundTimes = m_StageInfo.RoundTimes;
        // With round times 0, 20 and 40, count-ins fall at 0 and 20.
        for (int nRound = 0; nRound < roundTimes.Count - 1; nRound++)
        {
            m_TimeLine.Add(new TimeLineElement(roundTimes[nRound], "OnOsuRoundBeginCount", roundTimes[nRound], nRound));
        }
        int nBegunRound = -1;
        foreach (COsuOperator op in m_StageInfo.OperatorList)
        {
            // A note shows 1.2 seconds before its beat: a beat at 10 shows at 8.8.
            float fShowTime = op.BeatTime - COsuOperator.ApproachTime;
            if (op.Round != nBegunRound)
            {
                nBegunRound = op.Round;
                // Added just before its note at the same time; the sort keeps that order, so the
                // round begins first.
                m_TimeLine.Add(new TimeLineElement(fShowTime, "OnOsuRoundBegin", roundTimes[op.Round], op.Round));
            }
            m_TimeLine.Add(new TimeLineElement(fShowTime, "OnOperator", op));
        }
        m_TimeLine.Add(new TimeLineElement(roundTimes[roundTimes.Count - 1], "OnMatchEnd"));

        // The animation learns whether the local player dances before the time line starts on it.
        m_OsuAnimation.SendMessage("OnMatchPrepare", IsDancer);
        yield return null;
        BeginTimeLine(m_OsuAnimation.gameObject);
    }

    public void HandleBeatMark(int nRound, int nBeatMark, int nCombo)
    {
        // Beat marks add up across the match; BeginTimeLine sets the sum back to zero.
        m_nMark += nBeatMark;
    }

    public virtual void HandleRoundMark(int nRound, int nRoundMark, int nAllCombo, List<WrappedInt> listRank)
    {
        m_nRoundMark = nRoundMark;
    }
}
