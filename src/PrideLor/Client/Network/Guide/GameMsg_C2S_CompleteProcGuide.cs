namespace PrideLor.Client.Network.Guide
{
    /// <summary>
    /// Tells the server how far the player got in the welfare guide.
    /// </summary>
    public class GameMsg_C2S_CompleteProcGuide : GameMsgBase
    {
        public byte m_nProcGuideStep;

        public GameMsg_C2S_CompleteProcGuide()
            : base(GameMsgType.MSG_C2S_CompleteProcGuide)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nProcGuideStep);
            return true;
        }
    }
}
