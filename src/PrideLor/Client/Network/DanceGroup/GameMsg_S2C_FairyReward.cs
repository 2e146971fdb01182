namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A fairy land reward given, by its type (0 the last season rank reward).
    /// </summary>
    public class GameMsg_S2C_FairyReward : GameMsgBase
    {
        public byte m_RewardType;

        public GameMsg_S2C_FairyReward()
            : base(GameMsgType.MSG_S2C_FAIRYLAND_REWARD)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RewardType = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyReward();
        }
    }
}
