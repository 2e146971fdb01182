namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The default skins in memory.
    /// </summary>
    public static class SkinnLoader
    {
        public static void releasedefaultSkins()
        {
        }
    }
}
