namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// Tells the server which zone of the world the player has entered.
    /// </summary>
    public class GameMsg_C2S_EnterZone : GameMsgBase
    {
        public byte m_nLocation;

        public GameMsg_C2S_EnterZone()
            : base(GameMsgType.MSG_C2S_EnterZone)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nLocation);
            return true;
        }
    }
}
