namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The host started the room: the song to dance, its check key, the stage and the countdown in seconds.
    /// </summary>
    public class GameMsg_S2C_PrepareRoom : GameMsgBase
    {
        public byte m_nScene;
        public ushort m_nMusic;
        public byte m_nMode;
        public byte m_nLevel;
        public string m_strCheckKey = string.Empty;
        public byte[] m_szStage = new byte[0];
        public int m_CountDownTime;

        public GameMsg_S2C_PrepareRoom()
            : base(GameMsgType.MSG_S2C_PrepareRoom)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nScene = DataIn.GetByte();
            m_nMusic = DataIn.GetUShort();
            m_nMode = DataIn.GetByte();
            m_nLevel = DataIn.GetByte();
            m_strCheckKey = DataIn.GetPerfixString();
            m_szStage = DataIn.GetPerfixBytes();
            m_CountDownTime = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PrepareRoom();
        }
    }
}
