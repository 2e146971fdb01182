namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The default skins in memory, by name.
    /// </summary>
    public static class SkinnLoader
    {
        public static void releasedefaultSkins()
        {
        }
    }
}
