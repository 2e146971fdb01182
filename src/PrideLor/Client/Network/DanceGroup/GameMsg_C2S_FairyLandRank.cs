namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for a fairy land rank list by its type.
    /// </summary>
    public class GameMsg_C2S_FairyLandRank : GameMsgBase
    {
        public byte m_nType;

        public GameMsg_C2S_FairyLandRank()
            : base(GameMsgType.MSG_C2S_FairyLandRank)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nType);

            return true;
        }
    }
}
