namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Answer to a boss reward claim: error (0 for none), whether it is the guide reward, contribution, then the reward.
    /// </summary>
    public class GameMsg_S2C_RequestGetBigMamaRewardRes : GameMsgBase
    {
        public byte m_nErrorType;
        public bool m_bIsGuideReward;
        public uint m_nContribution;
        public RewardItem m_RewardInfo = new RewardItem();

        public GameMsg_S2C_RequestGetBigMamaRewardRes()
            : base(GameMsgType.MSG_S2C_RequestGetBigMamaRewardRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_bIsGuideReward = DataIn.GetBool();
            m_nContribution = DataIn.GetUInt();
            m_RewardInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestGetBigMamaRewardRes();
        }
    }
}
