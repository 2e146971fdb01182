/*
 * Decodes a room invitation: room id, song mode, inviter id and name, then the inviter's VIP flag
 * and level, in this fixed order.
 */
namespace PrideLor.Client.Network
{
    public class GameMsg_S2C_InviteeNotice : GameMsgBase
    {
        public uint m_nRoomID;
        public byte m_nSongMode;
        public uint m_nInviterId;
        public string m_strInviterName = string.Empty;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;

        public GameMsg_S2C_InviteeNotice()
            : base(GameMsgType.MSG_S2C_InviteeNotice)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            m_nSongMode = DataIn.GetByte();
            m_nInviterId = DataIn.GetUInt();
            m_strInviterName = DataIn.GetPerfixString();
            // The VIP pair ends the payload as bool then ushort, the same order FriendMsgInfo
            // reads it.
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InviteeNotice();
        }
    }
}
