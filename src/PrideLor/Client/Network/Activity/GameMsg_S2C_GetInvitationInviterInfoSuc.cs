/*
 * Decodes the inviter's reward status as two dictionaries keyed by reward level: accumulated
 * rewards first, then cycle rewards, each read by DecodeRewards with the same layout.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Activity
{
    public class GameMsg_S2C_GetInvitationInviterInfoSuc : GameMsgBase
    {
        public Dictionary<byte, BindInvCodeRewardInfo> m_AcculumateRewards = new Dictionary<byte, BindInvCodeRewardInfo>();
        public Dictionary<byte, BindInvCodeRewardInfo> m_CycleRewards = new Dictionary<byte, BindInvCodeRewardInfo>();

        public GameMsg_S2C_GetInvitationInviterInfoSuc()
            : base(GameMsgType.MSG_S2C_GetInvitationInviterInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The leading string and uint are read only to move past them; their values are not
            // kept, but dropping these reads would shift every later field.
            DataIn.GetPerfixString();
            DataIn.GetUInt();
            DecodeRewards(DataIn, m_AcculumateRewards);
            DecodeRewards(DataIn, m_CycleRewards);
            return true;
        }

        private static void DecodeRewards(NetReadBuffer DataIn, Dictionary<byte, BindInvCodeRewardInfo> rewards)
        {
            rewards.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                byte level = DataIn.GetByte();
                BindInvCodeRewardInfo info = new BindInvCodeRewardInfo();
                info.m_nReceivedFlag = DataIn.GetByte();
                // A repeated level overwrites the earlier one: levels 3 then 3 with flags 0 and 1
                // leave one entry, with flag 1.
                rewards[level] = info;
            }
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetInvitationInviterInfoSuc();
        }
    }
}
