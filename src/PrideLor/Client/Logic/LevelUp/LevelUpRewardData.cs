namespace PrideLor.Client.Logic.LevelUp
{
    /// <summary>
    /// The level-up reward waiting to be shown, and whether the level-up effect is playing.
    /// </summary>
    public static class LevelUpRewardData
    {
        public static LevUpRewardParam m_RewardData = null;
        public static bool m_IsLevUpEffectPlaying = false;
    }
}
