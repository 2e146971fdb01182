namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The model prefabs in memory, by name.
    /// </summary>
    public static class ModelLoader
    {
        public static void ReleaseAllModel()
        {
        }
    }
}
