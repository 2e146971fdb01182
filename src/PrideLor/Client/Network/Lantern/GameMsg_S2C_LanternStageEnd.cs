namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A lantern stage is over: the stage played, the stage it opened, and the player's stars and crystals after it.
    /// </summary>
    public class GameMsg_S2C_LanternStageEnd : GameMsgBase
    {
        public byte m_ZoneIndex;
        public LanternZoneStageBriefInfo m_StageInfo = new LanternZoneStageBriefInfo();
        public byte m_NewActivedStage;
        public ushort m_StarCount;
        public int m_CurCrystalCount;

        public GameMsg_S2C_LanternStageEnd()
            : base(GameMsgType.MSG_S2C_LanternStageEnd)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ZoneIndex = DataIn.GetByte();
            m_StageInfo.doDecode(DataIn);
            m_NewActivedStage = DataIn.GetByte();
            m_StarCount = DataIn.GetUShort();
            m_CurCrystalCount = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LanternStageEnd();
        }
    }
}
