namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The kind of guide reward asked for; 0 is the reward for finishing the guide.
    /// </summary>
    public enum BigMamaGuideRewardType : byte
    {
        BigMamaGuide_Skip = 1,
    }
}
