namespace PrideLor.Client.Common
{
    /// <summary>
    /// The name MainLogic logs when it starts listening.
    /// </summary>
    public static class CommonValueListener
    {
        public const string RegistListener = "CommonValueListener";
    }
}
