/*
 * Holds the mall's goods keyed by type, filled either whole by Load or in parts from server
 * messages by LoadPart. IsGoodsLoaded turns true only after a whole load or the last part, and a
 * lookup gives the default value when a type is absent.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Mall;

namespace PrideLor.Client.Logic.Mall
{
    public static class MallGoodsData
    {
        public static string m_strMallHelpTitle = string.Empty;
        public static string m_strMallHelpContent = string.Empty;

        private static Dictionary<uint, MallGood> m_MallGoods = new Dictionary<uint, MallGood>();
        private static bool m_bGoodsLoaded = false;

        public static bool IsGoodsLoaded
        {
            get { return m_bGoodsLoaded; }
        }

        public static void Load(Dictionary<uint, MallGood> goodMap)
        {
            // Copies the given map, so later changes to the caller's dictionary do not reach the
            // stored one.
            m_MallGoods = new Dictionary<uint, MallGood>(goodMap);
            m_bGoodsLoaded = true;
        }

        public static void LoadPart(GameMsg_S2C_AllMallGoodsInfo msg)
        {
            // A part after a complete load starts a new series of parts.
            if (m_bGoodsLoaded)
            {
                m_MallGoods.Clear();
            }
            for (int i = 0; i < msg.m_listGoods.Count; ++i)
            {
                MallGood good = msg.m_listGoods[i];
                // A later good of the same type replaces the earlier one.
                m_MallGoods[good.m_nType] = good;
            }
            // Example: part 1 with m_bLastPart false leaves the flag false, part 2 with it true
            // sets it true, and a part after that starts over.
            m_bGoodsLoaded = msg.m_bLastPart;
        }

        public static MallGood GetMallGoods(uint nType)
        {
            MallGood good;
            // TryGetValue leaves good at its default on a miss.
            m_MallGoods.TryGetValue(nType, out good);
            return good;
        }
    }
}
