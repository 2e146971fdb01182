using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Loader
{
    /// <summary>
    /// The shaders in memory, by name.
    /// </summary>
    public static class ShaderLoader
    {
        private static Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static void ReleaseAllShader()
        {
            s_Loaded.Clear();
        }
    }
}
