using System.Collections;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Network.DanceGroup;
using UnityEngine;

/// <summary>
/// The fairy land level panel: the level, its target, the group score and the challenge times left.
/// </summary>
public class DanceGroupFairyStage : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelLevel;

    [SerializeField]
    private UILabel m_LabelTarget;

    [SerializeField]
    private UILabel m_LabelScore;

    [SerializeField]
    private UILabel m_LabelChallenge;

    private FairyLevelInfo m_LevelInfo;

    /// <summary>
    /// The panel is filled one frame after it is shown, once its widgets are awake.
    /// </summary>
    public IEnumerator ShowStage(FairyLevelInfo levelInfo)
    {
        gameObject.SetActive(true);
        yield return null;

        m_LevelInfo = levelInfo;
        m_LabelLevel.text = levelInfo.m_nLevelId.ToString();
        m_LabelTarget.text = levelInfo.m_nTargetScore.ToString();
        m_LabelScore.text = levelInfo.m_nScore.ToString();
        RefreshChallengeCount();
    }

    /// <summary>
    /// Score notices are for the current level only, so another level keeps its own score.
    /// </summary>
    public void RefreshScore()
    {
        if (m_LevelInfo != null && m_LevelInfo.m_nLevelId == DanceGroupFairyData.m_nCurLevelId)
        {
            m_LabelScore.text = DanceGroupFairyData.m_nCurLevelScore.ToString();
        }
    }

    public void RefreshChallengeCount()
    {
        m_LabelChallenge.text = SystemTips.GetTipsContent("Fairy_ChallengeTimes", null, DanceGroupFairyData.GetLeftChallege().ToString(), DanceGroupFairyData.GetMaxChallenge().ToString());
    }
}
