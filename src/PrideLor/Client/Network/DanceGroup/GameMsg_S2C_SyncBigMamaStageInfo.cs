namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The boss stage now fought: round, mode and target score; or, when every round is lost, who beat the boss.
    /// </summary>
    public class GameMsg_S2C_SyncBigMamaStageInfo : GameMsgBase
    {
        public ushort m_nCurRound;
        public byte m_nCurMode;
        public uint m_nTargetScore;
        public bool m_bBigMamaAllLose;
        public byte m_nBeaterType;
        public string m_strRoleName = string.Empty;

        public GameMsg_S2C_SyncBigMamaStageInfo()
            : base(GameMsgType.MSG_S2C_SyncBigMamaStageInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurRound = DataIn.GetUShort();
            m_nCurMode = DataIn.GetByte();
            m_nTargetScore = DataIn.GetUInt();
            m_bBigMamaAllLose = DataIn.GetBool();
            m_nBeaterType = DataIn.GetByte();
            m_strRoleName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncBigMamaStageInfo();
        }
    }
}
