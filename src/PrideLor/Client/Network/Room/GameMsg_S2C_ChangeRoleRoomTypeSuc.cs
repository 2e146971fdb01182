/*
 * Decodes six bytes in a fixed order: the source part and seat, the destination part and seat, and
 * then the member's state and team color at the destination.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A member moved from one part and seat to another, with its state and team there.
    /// </summary>
    public class GameMsg_S2C_ChangeRoleRoomTypeSuc : GameMsgBase
    {
        public byte m_nSrcRoleRoomType;
        public byte m_nSrcRoleRoomPos;
        public byte m_nDesRoleRoomType;
        public byte m_nDesRoleRoomPos;
        public byte m_nRoleRoomState;
        public byte m_nRoleTeamColor;

        public GameMsg_S2C_ChangeRoleRoomTypeSuc()
            : base(GameMsgType.MSG_S2C_ChangeRoleRoomTypeSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The source pair comes before the destination pair: for example, the bytes 1, 2, 0, 3
            // mean a move from part 1, seat 2 to part 0, seat 3.
            m_nSrcRoleRoomType = DataIn.GetByte();
            m_nSrcRoleRoomPos = DataIn.GetByte();
            m_nDesRoleRoomType = DataIn.GetByte();
            m_nDesRoleRoomPos = DataIn.GetByte();
            // State and team color are read only after both pairs, and they describe the member at
            // the destination.
            m_nRoleRoomState = DataIn.GetByte();
            m_nRoleTeamColor = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoleRoomTypeSuc();
        }
    }
}
