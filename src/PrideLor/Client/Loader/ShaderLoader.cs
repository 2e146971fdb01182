namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The shaders in memory, by name.
    /// </summary>
    public static class ShaderLoader
    {
        public static void ReleaseAllShader()
        {
        }
    }
}
