// Stand-in for the engine's UnityEngine.Resources: loads from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        private static Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// A path with no file gives null, as the engine does.
        /// </summary>
        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(RootPath, path));
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                if (file.EndsWith(".prefab"))
                {
                    GameObject prefab;
                    if (!s_Prefabs.TryGetValue(path, out prefab))
                    {
                        prefab = Prefab.Parse(Path.GetFileName(path), File.ReadAllText(file));
                        s_Prefabs[path] = prefab;
                    }
                    return prefab;
                }
                // Any file that is not a prefab loads as a TextAsset, even an image, where Unity
                // would give its own asset type.
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }
    }
}
