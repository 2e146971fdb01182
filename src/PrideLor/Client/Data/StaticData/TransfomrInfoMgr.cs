using System.Collections.Generic;
using System.Globalization;
using PrideLor.Client.Data.Transform;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Cloth effect transforms, read once from Data/ClothEffectTransform ("id,title effect,title
    /// width[,chat title effect,horn type]" lines).
    /// </summary>
    public class TransfomrInfoMgr
    {
        private static Dictionary<uint, CClothEffectTransformInfo> s_DicTransform = null;

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static CClothEffectTransformInfo GetClothEffectTransform(uint transformID)
        {
            if (s_DicTransform == null)
            {
                s_DicTransform = new Dictionary<uint, CClothEffectTransformInfo>();
                TextAsset asset = Resources.Load("Data/ClothEffectTransform") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        string[] fields = line.TrimEnd('\r').Split(',');
                        if (fields.Length == 3 || fields.Length == 5)
                        {
                            CClothEffectTransformInfo info = new CClothEffectTransformInfo();
                            info.TitleEffectResName = fields[1];
                            info.TitleEffectWidth = uint.Parse(fields[2], CultureInfo.InvariantCulture);
                            if (fields.Length == 5)
                            {
                                info.TitleEffectUIResName = fields[3];
                                info.HornType = byte.Parse(fields[4]);
                            }
                            s_DicTransform[uint.Parse(fields[0])] = info;
                        }
                    }
                }
            }
            CClothEffectTransformInfo found;
            return s_DicTransform.TryGetValue(transformID, out found) ? found : null;
        }
    }
}
