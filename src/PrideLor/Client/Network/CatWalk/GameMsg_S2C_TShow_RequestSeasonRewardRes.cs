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
                m_listRewards = new List<CatWalkRewardInfo>();
                for (int i = 0; i < len; ++i) {
                    CatWalkRewardInfo info = new CatWalkRewardInfo();
                    info.doDecode(DataIn);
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
