namespace PrideLor.Client.Common
{
    /// <summary>
    /// Values shared across the client.
    /// </summary>
    public static class GlobalValue
    {
        public static UIFont s_UIFont;
    }
}
