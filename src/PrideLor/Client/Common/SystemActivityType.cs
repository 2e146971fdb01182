namespace PrideLor.Client.Common
{
    /// <summary>
    /// The activities the activity centre window shows a page for.
    /// </summary>
    public enum SystemActivityType
    {
        ONLINE_REWARD,
    }
}
