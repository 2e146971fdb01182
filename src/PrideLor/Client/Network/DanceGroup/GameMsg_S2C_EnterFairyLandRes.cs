namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The fairy land state of the group when entering it: state, current and last level, challenge times left and at most, last season reward, guide step.
    /// </summary>
    public class GameMsg_S2C_EnterFairyLandRes : GameMsgBase
    {
        public byte m_nState;
        public int m_nCurLevelId;
        public int m_nMaxLevel;
        public int m_nLeftChallenge;
        public int m_nMaxChallenge;
        public bool m_bHasLastReward;
        public byte m_nGuideStep;

        public GameMsg_S2C_EnterFairyLandRes()
            : base(GameMsgType.MSG_S2C_EnterFairyLandRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nState = DataIn.GetByte();
            m_nCurLevelId = DataIn.GetInt();
            m_nMaxLevel = DataIn.GetInt();
            m_nLeftChallenge = DataIn.GetInt();
            m_nMaxChallenge = DataIn.GetInt();
            m_bHasLastReward = DataIn.GetBool();
            m_nGuideStep = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterFairyLandRes();
        }
    }
}
