/*
 * Server reply with UCVIP states, sent under MSG_S2C_GetUCVIPRewardStatueSuc: a ushort count, then
 * that many UCVIPStateInfo records.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_UCVIPStateSuc : GameMsgBase
    {
        public List<UCVIPStateInfo> ucvipMsgs = new List<UCVIPStateInfo>();

        public GameMsg_S2C_UCVIPStateSuc()
            : base(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Cleared first so a reused message holds only this reply. Each record reads its own
            // bytes in turn.
            ucvipMsgs.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                UCVIPStateInfo item = new UCVIPStateInfo();
                item.doDecode(DataIn);
                ucvipMsgs.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UCVIPStateSuc();
        }
    }
}
