/*
 * Decodes an invitation to an amusement room. doDecode reads the room id, room name, inviter id,
 * inviter name, VIP flag and a ushort VIP level in that order. Each read starts where the last one
 * ended, so reordering any of them would shift every later field.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_AmusementInviteNotice : GameMsgBase
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public uint m_nInviterId;
        public string m_strInviterName = string.Empty;
        public bool m_bIsVIP;
        public ushort m_nVIPLevel;

        public GameMsg_S2C_AmusementInviteNotice()
            : base(GameMsgType.MSG_S2C_AmuseInviteeNotice)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoomID = DataIn.GetUInt();
            m_strRoomName = DataIn.GetPerfixString();
            m_nInviterId = DataIn.GetUInt();
            m_strInviterName = DataIn.GetPerfixString();
            m_bIsVIP = DataIn.GetBool();
            m_nVIPLevel = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AmusementInviteNotice();
        }
    }
}
