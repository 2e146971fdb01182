namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The bone prefabs in memory.
    /// </summary>
    public static class BoneLoader
    {
        public static void RelaeseAllBone()
        {
        }
    }
}
