/*
 * Decodes the confirmation that the player left an amusement room: a quit type byte, the kicker's
 * id as a uint, then a byte cast to RoomQuitToOther.
 */
using PrideLor.Client.Common;

namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_QuitAmusementRoomSuc : GameMsgBase
    {
        public byte m_QuitType;
        public uint m_KickerID;
        public RoomQuitToOther m_HallId;

        public GameMsg_S2C_QuitAmusementRoomSuc()
            : base(GameMsgType.MSG_S2C_QuitAmuseRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_QuitType = DataIn.GetByte();
            m_KickerID = DataIn.GetUInt();
            // The enum cast does no checking, so a byte that names no RoomQuitToOther member is
            // kept as an unnamed value.
            m_HallId = (RoomQuitToOther)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitAmusementRoomSuc();
        }
    }
}
