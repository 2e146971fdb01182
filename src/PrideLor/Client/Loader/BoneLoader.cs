namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The bone prefabs in memory, by name.
    /// </summary>
    public static class BoneLoader
    {
        public static void RelaeseAllBone()
        {
        }
    }
}
