namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The ceremony's prices: free applies and praises a day, then the money type and count of each more, and the praise cooldown.
    /// </summary>
    public class GameMsg_S2C_SyncCeremonyConfig : GameMsgBase
    {
        public int m_nFreeCeremonyCount;
        public byte m_nCeremonyMoneyType;
        public int m_nCeremonyMoneyCount;
        public int m_nFreePraiseCount;
        public byte m_nPraiseMoneyType;
        public int m_nPraiseMoneyCount;
        public int m_nPraiseDuration;

        public GameMsg_S2C_SyncCeremonyConfig()
            : base(GameMsgType.MSG_S2C_SyncCeremonyConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nFreeCeremonyCount = DataIn.GetInt();
            m_nCeremonyMoneyType = DataIn.GetByte();
            m_nCeremonyMoneyCount = DataIn.GetInt();
            m_nFreePraiseCount = DataIn.GetInt();
            m_nPraiseMoneyType = DataIn.GetByte();
            m_nPraiseMoneyCount = DataIn.GetInt();
            m_nPraiseDuration = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncCeremonyConfig();
        }
    }
}
