/*
 * Decodes one fairy land level into a FairyLevelInfo. The fields are read one by one here rather
 * than through a doDecode on that type.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The info of a fairy land level.
    /// </summary>
    public class GameMsg_S2C_FairyLevelInfo : GameMsgBase
    {
        public FairyLevelInfo m_LevelInfo = new FairyLevelInfo();

        public GameMsg_S2C_FairyLevelInfo()
            : base(GameMsgType.MSG_S2C_FAIRYLAND_CHAPTER_INFO)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Order and widths must match the sender's: an int level id, a ushort song id, a byte
            // mode, a byte level, then two uints for the target score and the score.
            m_LevelInfo.m_nLevelId = DataIn.GetInt();
            m_LevelInfo.m_nSongId = DataIn.GetUShort();
            m_LevelInfo.m_nSongMode = DataIn.GetByte();
            m_LevelInfo.m_nSongLevel = DataIn.GetByte();
            m_LevelInfo.m_nTargetScore = DataIn.GetUInt();
            m_LevelInfo.m_nScore = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyLevelInfo();
        }
    }
}
