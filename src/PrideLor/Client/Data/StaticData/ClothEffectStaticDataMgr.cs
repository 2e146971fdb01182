using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// The cloth effects by effect id from Data/ClothEffect, and the effect seals from Data/ClothEffectSeal.
    /// </summary>
    public class ClothEffectStaticDataMgr
    {
        private Dictionary<uint, ClothEffectInfo> m_dicClothEffect = null;
        private Dictionary<uint, ClothEffectSealInfo> m_dicSeal = null;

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

        /// <summary>
        /// Null for an item that is not an effect seal.
        /// </summary>
        public ClothEffectSealInfo GetClothEffectSealInfo(uint sealItemType)
        {
            if (m_dicSeal == null)
            {
                m_dicSeal = new Dictionary<uint, ClothEffectSealInfo>();
                TextAsset asset = Resources.Load("Data/ClothEffectSeal") as TextAsset;
                if (asset != null)
                {
                    foreach (string line in asset.text.Split('\n'))
                    {
                        string[] fields = line.TrimEnd('\r').Split(',');
                        if (fields.Length == 2)
                        {
                            ClothEffectSealInfo info = new ClothEffectSealInfo();
                            info.m_SealItemType = uint.Parse(fields[0]);
                            info.Level = ushort.Parse(fields[1]);
                            m_dicSeal[info.m_SealItemType] = info;
                        }
                    }
                }
            }
            ClothEffectSealInfo found;
            return m_dicSeal.TryGetValue(sealItemType, out found) ? found : null;
        }
    }
}
