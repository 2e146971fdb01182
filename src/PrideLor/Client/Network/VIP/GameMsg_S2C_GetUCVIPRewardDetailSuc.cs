/*
 * Server reply with a UCVIP reward detail: two signed ints, mLevel then lowLevel, followed by a
 * reward list that RewardItemElem.DecodeList fills in place.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_GetUCVIPRewardDetailSuc : GameMsgBase
    {
        public int mLevel;
        public int lowLevel;
        public List<RewardItemElem> rewardItems = new List<RewardItemElem>();

        public GameMsg_S2C_GetUCVIPRewardDetailSuc()
            : base(GameMsgType.MSG_S2C_GetUCVIPRewardDetailSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            mLevel = DataIn.GetInt();
            lowLevel = DataIn.GetInt();
            // Read after both ints; the order here must match the sender's.
            RewardItemElem.DecodeList(DataIn, rewardItems);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetUCVIPRewardDetailSuc();
        }
    }
}
