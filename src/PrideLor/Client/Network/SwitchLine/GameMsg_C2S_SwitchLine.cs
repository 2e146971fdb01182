namespace PrideLor.Client.Network.SwitchLine
{
    /// <summary>
    /// Asks to move the player to another line of the server.
    /// </summary>
    public class GameMsg_C2S_SwitchLine : GameMsgBase
    {
        public int m_LineId;

        public GameMsg_C2S_SwitchLine()
            : base(GameMsgType.MSG_C2S_SwitchLine)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_LineId);
            return true;
        }
    }
}
