namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A stage was bought past: all stars, the stage's stars, and the newly opened zone and stage.
    /// </summary>
    public class GameMsg_S2C_SkipStageSuc : GameMsgBase
    {
        public ushort m_AllStar;
        public byte m_CurStar;
        public byte m_NewActivedZone;
        public byte m_NewActivedStage;

        public GameMsg_S2C_SkipStageSuc()
            : base(GameMsgType.MSG_S2C_BuyStageSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_AllStar = DataIn.GetUShort();
            m_CurStar = DataIn.GetByte();
            m_NewActivedZone = DataIn.GetByte();
            m_NewActivedStage = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SkipStageSuc();
        }
    }
}
