/*
 * Builds the client's request to join an amusement room: the constructor tags it with the
 * enter-room message type, and doEncode writes a uint room id followed by the password string.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestEnterAmusementRoom : GameMsgBase
    {
        public uint m_RoomId;
        /// <summary>
        /// Starts empty, so entering a room without typing a password still sends a string.
        /// </summary>
        public string m_RoomPwd = string.Empty;

        public GameMsg_C2S_RequestEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_EnterAmuseRoom)
        {
        }

        /// <summary>
        /// Room id, then the password typed.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoomId);
            DataOut.PutString(m_RoomPwd);
            return true;
        }
    }
}
