/*
 * Decodes the season reward list and gives each entry the first condition value its tier covers.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_RequestSeasonRewardRes : GameMsgBase {
        public List<CatWalkRewardInfo> m_listRewards;
        public GameMsg_S2C_TShow_RequestSeasonRewardRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestSeasonRewardRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            ushort len = DataIn.GetUShort();
            if (len > 0) {
                // The first tier starts at 1, whatever its own condition is.
                int beginIndex = 1;
                m_listRewards = new List<CatWalkRewardInfo>();
                for (int i = 0; i < len; ++i) {
                    CatWalkRewardInfo info = new CatWalkRewardInfo();
                    info.doDecode(DataIn);
                    info.m_nSeasonRewardBeginIndex = beginIndex;
                    // Each tier starts one past the previous condition: conditions 5, 10 and 20
                    // give begin indexes 1, 6 and 11.
                    beginIndex = info.m_nCondition + 1;
                    m_listRewards.Add(info);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_RequestSeasonRewardRes();
        }
    }
}
