/*
 * Server message for a prepared match, decoded strictly in wire order. The nested RoomInfo comes
 * first, then the play settings, the check key string and the stage bytes. The protected
 * constructor lets a derived message reuse this layout and decode under another message type.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// An automatic match found a room: the room, then the song to dance, its check key and the stage.
    /// </summary>
    public class GameMsg_S2C_PrepareMatch : GameMsgBase
    {
        public RoomInfo m_RoomInfo = new RoomInfo();
        public byte m_nPlayScene;
        public ushort m_nPlayMusic;
        public byte m_nPlayMode;
        public byte m_nPlayLevel;
        public string m_strCheckKey = string.Empty;
        /// <summary>
        /// Starts as an empty array so readers never meet null before a decode.
        /// </summary>
        public byte[] m_szStage = new byte[0];

        public GameMsg_S2C_PrepareMatch()
            : base(GameMsgType.MSG_S2C_PrepareMatch)
        {
        }

        protected GameMsg_S2C_PrepareMatch(GameMsgType msgType)
            : base(msgType)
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
            return new GameMsg_S2C_PrepareMatch();
        }
    }
}
