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
            if (s_DicTuanhuiEffect == null)
            {
                s_DicTuanhuiEffect = new Dictionary<ushort, CTuanhuiEffectInfo>();
                foreach (string[] fields in DataRowReader.Rows("Data/TuanhuiEffect", ',', 2))
                {
                    CTuanhuiEffectInfo info = new CTuanhuiEffectInfo();
                    info.m_name = fields[1];
                    s_DicTuanhuiEffect[ushort.Parse(fields[0])] = info;
                }
            }
            CTuanhuiEffectInfo found;
            return s_DicTuanhuiEffect.TryGetValue(nEffectId, out found) ? found : null;
        }

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static PrideLor.Client.Data.CTuanhuiBadgeInfo GetTuanhuiBadgeInfoById(ushort nBadgeId)
        {
            if (s_DicTuanhuiBadge == null)
            {
                s_DicTuanhuiBadge = new Dictionary<ushort, PrideLor.Client.Data.CTuanhuiBadgeInfo>();
                foreach (string[] fields in DataRowReader.Rows("Data/TuanhuiBadge", ',', 2))
                {
                    PrideLor.Client.Data.CTuanhuiBadgeInfo info = new PrideLor.Client.Data.CTuanhuiBadgeInfo();
                    info.m_spriteName = fields[1];
                    s_DicTuanhuiBadge[ushort.Parse(fields[0])] = info;
                }
            }
            PrideLor.Client.Data.CTuanhuiBadgeInfo found;
            return s_DicTuanhuiBadge.TryGetValue(nBadgeId, out found) ? found : null;
        }

        /// <summary>
        /// Null for an item the table does not hold.
        /// </summary>
        public static CWeddingRingEffectInfo GetWeddingRingEffectInfoByItemId(uint nItemId)
        {
            if (s_DicWeddingRingEffect == null)
            {
                s_DicWeddingRingEffect = new Dictionary<uint, CWeddingRingEffectInfo>();
                foreach (string[] fields in DataRowReader.Rows("Data/WeddingRingEffect", ',', 2))
                {
                    CWeddingRingEffectInfo info = new CWeddingRingEffectInfo();
                    info.m_RingEffectName = fields[1];
                    s_DicWeddingRingEffect[uint.Parse(fields[0])] = info;
                }
            }
            CWeddingRingEffectInfo found;
            return s_DicWeddingRingEffect.TryGetValue(nItemId, out found) ? found : null;
        }

        /// <summary>
        /// Big horn looks from Data/ChatHorn ("horn type,frame sprite" lines); null for a type the table does not hold.
        /// </summary>
        public static ChatHornInfo GetChatHornInfoByType(byte nHornType)
        {
            if (s_DicChatHorn == null)
            {
                s_DicChatHorn = new Dictionary<byte, ChatHornInfo>();
                foreach (string[] fields in DataRowReader.Rows("Data/ChatHorn", ',', 2))
                {
                    ChatHornInfo info = new ChatHornInfo();
                    info.m_HornContentEffect = fields[1];
                    s_DicChatHorn[byte.Parse(fields[0])] = info;
                }
            }
            ChatHornInfo found;
            return s_DicChatHorn.TryGetValue(nHornType, out found) ? found : null;
        }
    }
}
