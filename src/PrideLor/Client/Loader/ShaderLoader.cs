namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The shaders in memory.
    /// </summary>
    public static class ShaderLoader
    {
        public static void ReleaseAllShader()
        {
        }
    }
}
