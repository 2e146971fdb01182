/*
 * Fills a rank panel from the fairy land data. Init clears the list text and sets the badge from
 * the stored last-season reward flag. RefreshRankList writes one row for each entry of the chosen
 * list.
 */
using System.Collections.Generic;
using System.Text;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Network.DanceGroup;
using UnityEngine;

/// <summary>
/// A fairy land rank panel: the rows of a rank list and, for the last season, the reward badge.
/// </summary>
public class DanceGroupFairyRank : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelList;

    [SerializeField]
    private GameObject m_GoReward;

    public void Init()
    {
        m_LabelList.text = string.Empty;
        RefreshRewardState(DanceGroupFairyData.m_HasLastReward);
    }

    public void RefreshRankList(DanceGroupFairyRankType type)
    {
        List<FairyRankInfo> list = DanceGroupFairyData.GetRankList(type);
        StringBuilder rows = new StringBuilder();
        for (int i = 0; i < list.Count; ++i)
        {
            // Rows are numbered from one in list order and give position, name and score separated
            // by spaces, one row per line.
            rows.Append(i + 1).Append(' ').Append(list[i].m_strName).Append(' ').Append(list[i].m_nScore).Append('\n');
        }
        m_LabelList.text = rows.ToString();
    }

    public void RefreshRewardState(bool hasReward)
    {
        if (m_GoReward != null)
        {
            m_GoReward.SetActive(hasReward);
        }
    }
}
