/*
 * Builds the request to leave the amusement room, carrying only the destination, written as a
 * single byte.
 */
using PrideLor.Client.Common;
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Leaves the amusement room for where m_HallId names.
    /// </summary>
    public class GameMsg_C2S_QuitAmusementRoom : GameMsgBase
    {
        public RoomQuitToOther m_HallId;

        public GameMsg_C2S_QuitAmusementRoom()
            : base(GameMsgType.MSG_C2S_QuitAmusementRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The cast writes only the low byte of the destination value, so the server reads one
            // byte.
            DataOut.PutByte((byte)m_HallId);
            return true;
        }
    }
}
