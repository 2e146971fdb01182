using System;
using System.Text;
using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Helpers shared across the client.
    /// </summary>
    public static class CommonFunc
    {
        /// <summary>
        /// The encoding of the client's text files.
        /// </summary>
        public static Encoding GetCharsetEncoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// Whether the text holds a Chinese character (CJK unified ideographs).
        /// </summary>
        public static bool HasChinese(string text)
        {
            foreach (char c in text)
            {
                if (c >= '\u4e00' && c <= '\u9fa5')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Server times are seconds since 1970-01-01 UTC; the result stays in UTC.
        /// </summary>
        public static DateTime ConvertSecondToDateTime(uint nSeconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nSeconds);
        }

        public static DateTime GetDateTimeByInt32From1970(int nSeconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nSeconds);
        }

        public static void SetLayer(GameObject go, GameLayer layer, bool bRecursive)
        {
            go.layer = (int)layer;
            if (bRecursive)
            {
                for (int i = 0; i < go.transform.childCount; ++i)
                {
                    SetLayer(go.transform.GetChild(i).gameObject, layer, true);
                }
            }
        }

        /// <summary>
        /// As SetLayer, but objects already on exceptLayer keep it; NONE excepts none.
        /// </summary>
        public static void SetLayer(GameObject go, GameLayer layer, bool bRecursive, GameLayer exceptLayer)
        {
            if (exceptLayer == GameLayer.NONE || go.layer != (int)exceptLayer)
            {
                go.layer = (int)layer;
            }
            if (bRecursive)
            {
                for (int i = 0; i < go.transform.childCount; ++i)
                {
                    SetLayer(go.transform.GetChild(i).gameObject, layer, true, exceptLayer);
                }
            }
        }

        /// <summary>
        /// The colour of a 0xRRGGBB value, opaque.
        /// </summary>
        public static Color GetColor(uint rgb)
        {
            return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1);
        }

        /// <summary>
        /// The scale that shows the texture at its size in pixels.
        /// </summary>
        public static Vector3 GetTextureScale(Texture tex)
        {
            return new Vector3(tex.width, tex.height, 1);
        }

        /// <summary>
        /// The local scale of the top object of the hierarchy the object is in.
        /// </summary>
        public static Vector3 GetRootScale(GameObject go)
        {
            return go.transform.root.localScale;
        }

        /// <summary>
        /// The width of the filter's mesh; 0 without a mesh.
        /// </summary>
        public static float GetMeshFilterWidth(MeshFilter meshFilter)
        {
            if (meshFilter == null || meshFilter.sharedMesh == null)
            {
                return 0;
            }
            return meshFilter.sharedMesh.bounds.size.x;
        }
    }
}
