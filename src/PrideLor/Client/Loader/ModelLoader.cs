namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The model prefabs in memory.
    /// </summary>
    public static class ModelLoader
    {
        public static void ReleaseAllModel()
        {
        }
    }
}
