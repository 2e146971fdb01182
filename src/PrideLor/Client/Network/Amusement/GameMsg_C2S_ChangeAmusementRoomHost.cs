/*
 * Asks the server to make another player host of the amusement room; the body is the new host's
 * role ID as one uint.
 */
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Hands the host role to another guest.
    /// </summary>
    public class GameMsg_C2S_ChangeAmusementRoomHost : GameMsgBase
    {
        public uint m_NewHostID;

        public GameMsg_C2S_ChangeAmusementRoomHost()
            : base(GameMsgType.MSG_C2S_ChangeAmusementRoomHost)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_NewHostID);
            return true;
        }
    }
}
