/*
 * Server notice that a role left a live room, decoded in a fixed order. It reads the role id, then
 * four single bytes for its room type, position, quit type and m_bQuitTo, then the uint
 * m_nKickRoleID.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_QuitLiveRoomSuc : GameMsgBase
    {
        public uint m_nRoleID;
        public byte m_RoleRoomType;
        public byte m_nRolePos;
        public byte m_nQuitType;
        public byte m_bQuitTo;
        public uint m_nKickRoleID;

        public GameMsg_S2C_QuitLiveRoomSuc()
            : base(GameMsgType.MSG_S2C_QuitLiveRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_RoleRoomType = DataIn.GetByte();
            m_nRolePos = DataIn.GetByte();
            m_nQuitType = DataIn.GetByte();
            m_bQuitTo = DataIn.GetByte();
            // Always read last, whatever the quit type byte held.
            m_nKickRoleID = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitLiveRoomSuc();
        }
    }
}
