namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Sends a gift code to exchange for its award.
    /// </summary>
    public class GameMsg_C2S_ItemAward : GameMsgBase
    {
        public string m_strAwardCode = string.Empty;

        public GameMsg_C2S_ItemAward()
            : base(GameMsgType.MSG_C2S_ItemAward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_strAwardCode);
            return true;
        }
    }
}
