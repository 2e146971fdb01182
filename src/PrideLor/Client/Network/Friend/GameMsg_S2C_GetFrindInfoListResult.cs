/*
 * Decodes the friend list with online info under MSG_S2C_GetFriendOnlineInfoReuslt. It reads a
 * ushort count, then adds that many FriendMsgOnlineInfo records to m_FriendList.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_GetFrindInfoListResult : GameMsgBase
    {
        public List<FriendMsgOnlineInfo> m_FriendList = new List<FriendMsgOnlineInfo>();

        public GameMsg_S2C_GetFrindInfoListResult()
            : base(GameMsgType.MSG_S2C_GetFriendOnlineInfoReuslt)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clear keeps out entries from an earlier decode. Unlike the blacklist online message,
            // this one does not store the count.
            m_FriendList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                FriendMsgOnlineInfo info = new FriendMsgOnlineInfo();
                info.doDecode(DataIn);
                m_FriendList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetFrindInfoListResult();
        }
    }
}
