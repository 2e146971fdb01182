namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to buying a challenge chance: error (0 for none) and the cost of the next one.
    /// </summary>
    public class GameMsg_S2C_RequestAddChallengeChanceRes : GameMsgBase
    {
        public byte m_nErrorType;
        public byte m_nChanceMoneyType;
        public uint m_nChanceMoneyCount;

        public GameMsg_S2C_RequestAddChallengeChanceRes()
            : base(GameMsgType.MSG_S2C_RequestAddChallengeChanceRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_nChanceMoneyType = DataIn.GetByte();
            m_nChanceMoneyCount = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestAddChallengeChanceRes();
        }
    }
}
