/*
 * Decodes three bytes: the part, the seat within that part, and the seat's new open or closed
 * state.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A seat opened or closed, by part and seat.
    /// </summary>
    public class GameMsg_S2C_ChangeRoomPosStateSuc : GameMsgBase
    {
        public byte m_nRoleRoomType;
        public byte m_nRoleRoomPos;
        public byte m_nRoomPosState;

        public GameMsg_S2C_ChangeRoomPosStateSuc()
            : base(GameMsgType.MSG_S2C_ChangeRoomPosStateSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleRoomType = DataIn.GetByte();
            m_nRoleRoomPos = DataIn.GetByte();
            // The state is read last, after the part and seat that locate it.
            m_nRoomPosState = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoomPosStateSuc();
        }
    }
}
