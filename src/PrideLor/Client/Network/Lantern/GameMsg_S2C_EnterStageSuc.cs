namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A lantern stage starts: crystals and star dust left, the room, the check key and the stage data.
    /// </summary>
    public class GameMsg_S2C_EnterStageSuc : GameMsgBase
    {
        public int m_CurCrystalCount;
        public int m_StarDustCount;
        public LanternRoomInfo m_RoomInfo = new LanternRoomInfo();
        public string m_strCheckKey = string.Empty;
        public byte[] m_szStage = new byte[0];

        public GameMsg_S2C_EnterStageSuc()
            : base(GameMsgType.MSG_S2C_EnterStageSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CurCrystalCount = DataIn.GetInt();
            m_StarDustCount = DataIn.GetInt();
            m_RoomInfo.doDecode(DataIn);
            m_strCheckKey = DataIn.GetPerfixString();
            m_szStage = DataIn.GetPerfixBytes();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterStageSuc();
        }
    }
}
