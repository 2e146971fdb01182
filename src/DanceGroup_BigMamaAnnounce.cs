using PrideLor.Client.Logic.DanceGroup;
using UnityEngine;

/// <summary>
/// The boss event notice of the room: the current round and its target score.
/// </summary>
public class DanceGroup_BigMamaAnnounce : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelRound;

    [SerializeField]
    private UILabel m_LabelTarget;

    public void SetAnnounce()
    {
        m_LabelRound.text = DanceGroupBigMamaData.m_nCurStageRound.ToString();
        m_LabelTarget.text = DanceGroupBigMamaData.m_nTargetScore.ToString();
    }
}
