namespace PrideLor.Client.Common
{
    /// <summary>
    /// A day's reward of the fresher sign-in activity.
    /// </summary>
    public enum FresherRewardState
    {
        NotReached,
        UnReceived,
    }
}
