/*
 * Decodes the room's new scene, song, mode and level, read as a byte, a ushort, a byte and a byte
 * in that fixed order.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room's newly chosen scene and song.
    /// </summary>
    public class GameMsg_S2C_ChangeMusicInfoSuc : GameMsgBase
    {
        public byte m_nScene;
        public ushort m_nMusic;
        public byte m_nMode;
        public byte m_nLevel;

        public GameMsg_S2C_ChangeMusicInfoSuc()
            : base(GameMsgType.MSG_S2C_ChangeMusicInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nScene = DataIn.GetByte();
            // The song is read as a ushort, unlike the byte fields on either side of it, and a
            // mismatch here would shift every later read.
            m_nMusic = DataIn.GetUShort();
            m_nMode = DataIn.GetByte();
            m_nLevel = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeMusicInfoSuc();
        }
    }
}
