namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to fight the boss, naming the phone system.
    /// </summary>
    public class GameMsg_C2S_RequestFightBigMama : GameMsgBase
    {
        public byte m_nPhoneOS;

        public GameMsg_C2S_RequestFightBigMama()
            : base(GameMsgType.MSG_C2S_RequestFightBigMama)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nPhoneOS);

            return true;
        }
    }
}
