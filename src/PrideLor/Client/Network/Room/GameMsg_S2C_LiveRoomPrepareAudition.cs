namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_LiveRoomPrepareAudition : GameMsgBase
    {
        public RoomInfo m_RoomInfo = new RoomInfo();
        public byte m_nPlayScene;
        public ushort m_nPlayMusic;
        public byte m_nPlayMode;
        public byte m_nPlayLevel;
        public string m_strCheckKey = string.Empty;
        public byte[] m_szStage;

        public GameMsg_S2C_LiveRoomPrepareAudition()
            : base(GameMsgType.MSG_S2C_LiveRoomPrepareAudition)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomInfo.doDecode(DataIn);
            m_nPlayScene = DataIn.GetByte();
            m_nPlayMusic = DataIn.GetUShort();
            m_nPlayMode = DataIn.GetByte();
            m_nPlayLevel = DataIn.GetByte();
            m_strCheckKey = DataIn.GetPerfixString();
            m_szStage = DataIn.GetPerfixBytes();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LiveRoomPrepareAudition();
        }
    }
}
