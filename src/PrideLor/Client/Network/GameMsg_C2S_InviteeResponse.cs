/*
 * Sends the player's answer to a room invitation. doEncode writes the room id, the accept flag and
 * the phone OS byte.
 */
namespace PrideLor.Client.Network
{
    public class GameMsg_C2S_InviteeResponse : GameMsgBase
    {
        public bool m_bAccept;
        public byte m_nPhoneOS;
        public uint m_nRoomID;

        public GameMsg_C2S_InviteeResponse()
            : base(GameMsgType.MSG_C2S_InviteeResponse)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The wire order follows doEncode, not the field declarations, so the room id goes
            // first.
            DataOut.PutUInt(m_nRoomID);
            DataOut.PutBool(m_bAccept);
            DataOut.PutByte(m_nPhoneOS);
            return true;
        }
    }
}
