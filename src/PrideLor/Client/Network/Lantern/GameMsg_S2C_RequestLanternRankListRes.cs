namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The player's own line of the lantern rank list, with the names of the best zone and stage.
    /// </summary>
    public class GameMsg_S2C_RequestLanternRankListRes : GameMsgBase
    {
        public int m_MyRank;
        public byte m_MyBestZone;
        public byte m_MyBestStage;
        public string m_MyBestZoneName = string.Empty;
        public string m_MyBestStageName = string.Empty;

        public GameMsg_S2C_RequestLanternRankListRes()
            : base(GameMsgType.MSG_S2C_RequestLanternRankListRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_MyRank = DataIn.GetInt();
            m_MyBestZone = DataIn.GetByte();
            m_MyBestStage = DataIn.GetByte();
            m_MyBestZoneName = DataIn.GetPerfixString();
            m_MyBestStageName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestLanternRankListRes();
        }
    }
}
