/*
 * Decodes three bytes in a fixed order: the member's part, its seat within that part, and its new
 * state.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A member's new state, by part and seat.
    /// </summary>
    public class GameMsg_S2C_ChangeRoleRoomStateSuc : GameMsgBase
    {
        public byte m_nRoleRoomType;
        public byte m_nRoleRoomPos;
        public byte m_nRoleRoomState;

        public GameMsg_S2C_ChangeRoleRoomStateSuc()
            : base(GameMsgType.MSG_S2C_ChangeRoleRoomStateSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The part is read before the seat, and both are needed to identify the slot that the
            // state applies to.
            m_nRoleRoomType = DataIn.GetByte();
            m_nRoleRoomPos = DataIn.GetByte();
            m_nRoleRoomState = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoleRoomStateSuc();
        }
    }
}
