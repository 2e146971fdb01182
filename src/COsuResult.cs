using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// The dancer's osu tally: each rated beat's mark, the combo, and the current round's totals.
/// </summary>
public class COsuResult
{
    // Mark of a beat by rank value: None, Miss, Bad, Cool, Good, Perfect.
    private static readonly int[] s_RankMark = { 0, 0, 50, 100, 200, 300 };

    public StrongBox<int> LatestBeatMark = new StrongBox<int>();
    public StrongBox<int> ComboCount = new StrongBox<int>();
    public StrongBox<int> AllComboCombo = new StrongBox<int>();
    public StrongBox<int> LatestRoundMark = new StrongBox<int>();
    public StrongBox<int> LatestRoundComboCount = new StrongBox<int>();
    public StrongBox<int> LatestRoundOperatorCount = new StrongBox<int>();
    public List<WrappedInt> LatestRoundRank = new List<WrappedInt>();

    public void InitOsuResult()
    {
        LatestBeatMark.Value = 0;
        ComboCount.Value = 0;
        AllComboCombo.Value = 0;
        StartNewRound();
    }

    /// <summary>
    /// None is no rating and counts nowhere; Miss and Bad break the combo, the others extend it.
    /// </summary>
    public void AddRank(BeatResultRank eRank)
    {
        LatestBeatMark.Value = s_RankMark[(int)eRank];
        if (eRank == BeatResultRank.None)
        {
            return;
        }
        LatestRoundOperatorCount.Value++;
        LatestRoundMark.Value += LatestBeatMark.Value;
        LatestRoundRank.Add(new WrappedInt { nRank = (int)eRank });
        if (eRank == BeatResultRank.Miss || eRank == BeatResultRank.Bad)
        {
            ComboCount.Value = 0;
        }
        else
        {
            ComboCount.Value++;
            LatestRoundComboCount.Value++;
        }
    }

    /// <summary>
    /// The rank list is replaced, not cleared, so whoever holds the finished round's list keeps it.
    /// </summary>
    public void StartNewRound()
    {
        LatestRoundMark.Value = 0;
        LatestRoundComboCount.Value = 0;
        LatestRoundOperatorCount.Value = 0;
        LatestRoundRank = new List<WrappedInt>();
    }
}
