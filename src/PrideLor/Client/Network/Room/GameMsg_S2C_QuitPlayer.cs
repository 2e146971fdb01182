namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A member left the room: its part and seat, then the new host's (NoType if the host stays) and the room password.
    /// </summary>
    public class GameMsg_S2C_QuitPlayer : GameMsgBase
    {
        public byte m_nRoleRoomType;
        public byte m_nRoleRoomPos;
        public byte m_nHostRoomType;
        public byte m_nHostRoomPos;
        public byte m_nHostRoomState;
        public string m_strRoomPwd = string.Empty;

        public GameMsg_S2C_QuitPlayer()
            : base(GameMsgType.MSG_S2C_QuitPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRoleRoomType = DataIn.GetByte();
            m_nRoleRoomPos = DataIn.GetByte();
            m_nHostRoomType = DataIn.GetByte();
            m_nHostRoomPos = DataIn.GetByte();
            m_nHostRoomState = DataIn.GetByte();
            m_strRoomPwd = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitPlayer();
        }
    }
}
