namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// Switches the host's amusement room back to a dance room.
    /// </summary>
    public class GameMsg_C2S_SwitchToRoom : GameMsgBase
    {
        public byte m_PhoneOS;

        public GameMsg_C2S_SwitchToRoom()
            : base(GameMsgType.MSG_C2S_SwitchToRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_PhoneOS);
            return true;
        }
    }
}
