/*
 * Decodes the confirmation of leaving a group amusement room: a quit type byte, the kicker id as a
 * uint, then a byte for where the player goes.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_QuitRoomSuc : GameMsgBase
    {
        public byte m_nQuitType;
        public uint m_nKicker;
        /// <summary>
        /// Kept as a raw byte here, unlike the amusement quit message, which casts the byte in the
        /// same position to RoomQuitToOther.
        /// </summary>
        public byte m_nQuitTo;

        public GameMsg_S2C_GroupAmuse_QuitRoomSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_QuitRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuitType = DataIn.GetByte();
            m_nKicker = DataIn.GetUInt();
            m_nQuitTo = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_QuitRoomSuc();
        }
    }
}
