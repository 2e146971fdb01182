using System;
using System.Collections.Generic;
using PrideLor.Client.Data.Chat;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Effect tables: cloth effects, badge effects (Data/TuanhuiEffect), badges (Data/TuanhuiBadge), ring effects (Data/WeddingRingEffect).
    /// </summary>
    public class EffectInfoMgr
    {
        public static ClothEffectStaticDataMgr m_ClothEffectStaticDataMgr = new ClothEffectStaticDataMgr();
        private static Dictionary<ushort, CTuanhuiEffectInfo> s_DicTuanhuiEffect = null;
        private static Dictionary<uint, CWeddingRingEffectInfo> s_DicWeddingRingEffect = null;
        private static Dictionary<byte, ChatHornInfo> s_DicChatHorn = null;
        private static Dictionary<ushort, PrideLor.Client.Data.CTuanhuiBadgeInfo> s_DicTuanhuiBadge = null;

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static CTuanhuiEffectInfo GetTuanhuiEffectInfoById(ushort nEffectId)
        {
            return Find(ref s_DicTuanhuiEffect, "Data/TuanhuiEffect", ushort.Parse, name => new CTuanhuiEffectInfo { m_name = name }, nEffectId);
        }

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static PrideLor.Client.Data.CTuanhuiBadgeInfo GetTuanhuiBadgeInfoById(ushort nBadgeId)
        {
            return Find(ref s_DicTuanhuiBadge, "Data/TuanhuiBadge", ushort.Parse, sprite => new PrideLor.Client.Data.CTuanhuiBadgeInfo { m_spriteName = sprite }, nBadgeId);
        }

        /// <summary>
        /// Null for an item the table does not hold.
        /// </summary>
        public static CWeddingRingEffectInfo GetWeddingRingEffectInfoByItemId(uint nItemId)
        {
            return Find(ref s_DicWeddingRingEffect, "Data/WeddingRingEffect", uint.Parse, name => new CWeddingRingEffectInfo { m_RingEffectName = name }, nItemId);
        }

        /// <summary>
        /// Big horn looks from Data/ChatHorn ("horn type,frame sprite" lines); null for a type the table does not hold.
        /// </summary>
        public static ChatHornInfo GetChatHornInfoByType(byte nHornType)
        {
            return Find(ref s_DicChatHorn, "Data/ChatHorn", byte.Parse, effect => new ChatHornInfo { m_HornContentEffect = effect }, nHornType);
        }

        /// <summary>
        /// The "id,value" table at path, read into the table once; the entry for the id, or null.
        /// </summary>
        private static V Find<K, V>(ref Dictionary<K, V> table, string path, Func<string, K> parseId, Func<string, V> makeEntry, K id) where V : class
        {
            if (table == null)
            {
                table = new Dictionary<K, V>();
                foreach (string[] fields in DataRowReader.Rows(path, ',', 2))
                {
                    table[parseId(fields[0])] = makeEntry(fields[1]);
                }
            }
            V found;
            return table.TryGetValue(id, out found) ? found : null;
        }
    }
}
