namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The player left the room: how, where to, and who kicked it (0 if nobody).
    /// </summary>
    public class GameMsg_S2C_QuitRoomSuc : GameMsgBase
    {
        public byte m_nQuitType;
        public byte m_nQuitTo;
        public uint m_nRoleIDKicked;

        public GameMsg_S2C_QuitRoomSuc()
            : base(GameMsgType.MSG_S2C_QuitRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuitType = DataIn.GetByte();
            m_nQuitTo = DataIn.GetByte();
            m_nRoleIDKicked = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitRoomSuc();
        }
    }
}
