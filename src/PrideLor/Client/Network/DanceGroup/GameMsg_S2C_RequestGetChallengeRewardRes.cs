namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to a storey reward claim: error (0 for none), whether all were claimed, and the storey asked for.
    /// </summary>
    public class GameMsg_S2C_RequestGetChallengeRewardRes : GameMsgBase
    {
        public byte m_nErrorType;
        public bool m_bGetAll;
        public int m_nRequestIndex;

        public GameMsg_S2C_RequestGetChallengeRewardRes()
            : base(GameMsgType.MSG_S2C_RequestGetChallengeRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_bGetAll = DataIn.GetBool();
            m_nRequestIndex = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestGetChallengeRewardRes();
        }
    }
}
