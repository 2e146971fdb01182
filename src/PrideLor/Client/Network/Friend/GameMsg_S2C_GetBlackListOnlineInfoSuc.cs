/*
 * Decodes the blacklist's online info: a ushort count kept in m_Count, then that many
 * FriendMsgOnlineInfo records collected in list.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_GetBlackListOnlineInfoSuc : GameMsgBase
    {
        public ushort m_Count;
        public List<FriendMsgOnlineInfo> list = new List<FriendMsgOnlineInfo>();

        public GameMsg_S2C_GetBlackListOnlineInfoSuc()
            : base(GameMsgType.MSG_S2C_GetBlackListOnlineInfoSuc)
        {
        }

        /// <summary>
        /// Lets a subclass reuse this decoding under another message type.
        /// </summary>
        protected GameMsg_S2C_GetBlackListOnlineInfoSuc(GameMsgType msgType)
            : base(msgType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Cleared before filling, so a reused instance ends up with exactly m_Count entries.
            // When m_Count is 0 the list stays empty.
            list.Clear();
            m_Count = DataIn.GetUShort();
            for (int i = 0; i < m_Count; ++i)
            {
                FriendMsgOnlineInfo info = new FriendMsgOnlineInfo();
                info.doDecode(DataIn);
                list.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetBlackListOnlineInfoSuc();
        }
    }
}
