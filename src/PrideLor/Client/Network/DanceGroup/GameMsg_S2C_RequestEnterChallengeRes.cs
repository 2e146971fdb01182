namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to entering the challenge: error (0 for none), the current storey and the cost of a chance.
    /// </summary>
    public class GameMsg_S2C_RequestEnterChallengeRes : GameMsgBase
    {
        public byte m_nError;
        public int m_nCurStoreyIndex;
        public byte m_nChanceMoneyType;
        public uint m_nChanceMoneyCount;

        public GameMsg_S2C_RequestEnterChallengeRes()
            : base(GameMsgType.MSG_S2C_RequestEnterChallengeRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetByte();
            m_nCurStoreyIndex = DataIn.GetInt();
            m_nChanceMoneyType = DataIn.GetByte();
            m_nChanceMoneyCount = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestEnterChallengeRes();
        }
    }
}
