using UnityEngine;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Values shared across the client; the UI font is the one in Resources/Font/UIFont.
    /// </summary>
    public static class GlobalValue
    {
        public static UIFont s_UIFont = LoadUIFont();

        private static UIFont LoadUIFont()
        {
            GameObject font = Resources.Load("Font/UIFont") as GameObject;
            return font != null ? font.GetComponent<UIFont>() : null;
        }
    }
}
