using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The cloth effects by effect id, read once from Data/ClothEffect: "effectId,level,relatedItemId,clothType,name" lines.
    /// </summary>
    public class ClothEffectStaticDataMgr
    {
        private Dictionary<uint, ClothEffectInfo> m_dicClothEffect = null;

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public ClothEffectInfo GetClothEffectInfoByEffectId(uint effectId)
        {
            if (m_dicClothEffect == null)
            {
                m_dicClothEffect = new Dictionary<uint, ClothEffectInfo>();
                TextAsset asset = Resources.Load("Data/ClothEffect") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        string[] fields = line.TrimEnd('\r').Split(new char[] { ',' }, 5);
                        if (fields.Length == 5)
                        {
                            ClothEffectInfo info = new ClothEffectInfo();
                            info.m_EffectID = uint.Parse(fields[0]);
                            info.m_Level = ushort.Parse(fields[1]);
                            info.m_RelatedItemId = uint.Parse(fields[2]);
                            info.m_ItemClothType = ushort.Parse(fields[3]);
                            info.m_EffectName = fields[4];
                            m_dicClothEffect[info.m_EffectID] = info;
                        }
                    }
                }
            }
            ClothEffectInfo found;
            return m_dicClothEffect.TryGetValue(effectId, out found) ? found : null;
        }
    }
}
