namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// What a period reward's condition counts; sent as one byte.
    /// </summary>
    public enum ETShowPeriodRewardType : byte
    {
    }
}
