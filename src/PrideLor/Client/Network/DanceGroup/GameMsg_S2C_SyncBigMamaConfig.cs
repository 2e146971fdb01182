namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The boss event's state; the beater and the reward state tell who beat the boss (state 2).
    /// </summary>
    public class GameMsg_S2C_SyncBigMamaConfig : GameMsgBase
    {
        public byte m_nCurState;
        public byte m_nBeaterType;
        public string m_strRoleName = string.Empty;
        public byte m_nRewardState;

        public GameMsg_S2C_SyncBigMamaConfig()
            : base(GameMsgType.MSG_S2C_SyncBigMamaConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurState = DataIn.GetByte();
            m_nBeaterType = DataIn.GetByte();
            m_strRoleName = DataIn.GetPerfixString();
            m_nRewardState = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncBigMamaConfig();
        }
    }
}
