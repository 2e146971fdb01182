/*
 * Decodes the friend-invite state: the remaining invite count, then a ushort count followed by
 * that many uint friend ids.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// How many friends may still be invited, and the friends who no longer can be.
    /// </summary>
    public class GameMsg_S2C_RefreshFriendInviteInfo : GameMsgBase
    {
        public int m_nInviteCount;
        public List<uint> m_ListInvalidFriendID = new List<uint>();

        public GameMsg_S2C_RefreshFriendInviteInfo()
            : base(GameMsgType.MSG_S2C_RefreshFriendInviteInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nInviteCount = DataIn.GetInt();
            // Clearing first means a repeated decode on the same object yields only this body's
            // ids instead of adding them to old ones.
            m_ListInvalidFriendID.Clear();
            ushort listInvalidFriendIDCount = DataIn.GetUShort();
            // For example, a count of 2 reads two four-byte ids, which is eight bytes after the
            // count.
            for (int i = 0; i < listInvalidFriendIDCount; ++i)
            {
                m_ListInvalidFriendID.Add(DataIn.GetUInt());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshFriendInviteInfo();
        }
    }
}
