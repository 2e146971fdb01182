/*
 * Decodes the full blacklist as a ushort count followed by that many player records. Each record
 * is built into a FriendInfo and appended to m_BlackList.
 */
using System.Collections.Generic;
using PrideLor.Client.Logic.Friend;

namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_BlackList : GameMsgBase
    {
        public List<FriendInfo> m_BlackList = new List<FriendInfo>();

        public GameMsg_S2C_BlackList()
            : base(GameMsgType.MSG_S2C_BlackList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Clearing first means a reused instance holds only this message's entries. A count of
            // zero leaves the list empty.
            m_BlackList.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                FriendInfo info = new FriendInfo();
                // Each record here has five fields: role id, name, sex, VIP flag and VIP level.
                // That is fewer than FriendMsgInfo reads, so the record is decoded inline.
                info.m_nRoleID = DataIn.GetUInt();
                info.m_strRoleName = DataIn.GetPerfixString();
                info.m_nSex = DataIn.GetByte();
                info.m_bIsVIP = DataIn.GetBool();
                info.m_nVIPLevel = DataIn.GetUShort();
                m_BlackList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BlackList();
        }
    }
}
