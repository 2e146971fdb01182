/*
 * Decodes a last-period reward list and a current-period reward list, each count-prefixed and
 * built from CatWalkRewardInfo entries.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_RequestPeriodRewardRes : GameMsgBase {
        public List<CatWalkRewardInfo> m_listLastRewards;
        public List<CatWalkRewardInfo> m_listCurrRewards;

        public GameMsg_S2C_TShow_RequestPeriodRewardRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestPeriodRewardRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            ushort len = DataIn.GetUShort();
            // Either list stays null when its count is zero.
            if (len > 0) {
                m_listLastRewards = new List<CatWalkRewardInfo>();
                for (int i = 0; i < len; ++i) {
                    // Each last-period entry has a key string before its body. The key is read
                    // first and attached after doDecode, because doDecode does not read it.
                    string reskey = DataIn.GetPerfixString();
                    CatWalkRewardInfo info = new CatWalkRewardInfo();
                    info.doDecode(DataIn);
                    info.m_strRewardKey = reskey;
                    m_listLastRewards.Add(info);
                }
            }
            len = DataIn.GetUShort();
            if (len > 0) {
                // Current-period entries have no key on the wire, so their m_strRewardKey stays
                // null.
                m_listCurrRewards = new List<CatWalkRewardInfo>();
                for (int i = 0; i < len; ++i) {
                    CatWalkRewardInfo info = new CatWalkRewardInfo();
                    info.doDecode(DataIn);
                    m_listCurrRewards.Add(info);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_RequestPeriodRewardRes();
        }
    }
}
