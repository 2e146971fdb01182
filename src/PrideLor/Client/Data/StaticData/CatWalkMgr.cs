using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The contest's rules text from Data/CatWalkRule, read when first asked for until released.
    /// </summary>
    public class CatWalkMgr
    {
        private static string s_strRule = null;

        public static string GetRuleData()
        {
            if (s_strRule == null)
            {
                TextAsset asset = Resources.Load("Data/CatWalkRule") as TextAsset;
                s_strRule = asset != null ? asset.text : string.Empty;
            }
            return s_strRule;
        }

        public static void ReleaseRuleData()
        {
            s_strRule = null;
        }
    }
}
