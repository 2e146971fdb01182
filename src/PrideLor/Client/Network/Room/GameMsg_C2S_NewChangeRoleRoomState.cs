namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// Asks to set the player's state in a room of the given type.
    /// </summary>
    public class GameMsg_C2S_NewChangeRoleRoomState : GameMsgBase
    {
        public byte m_nRoomType;
        public byte m_nRoleRoomState;

        public GameMsg_C2S_NewChangeRoleRoomState()
            : base(GameMsgType.MSG_C2S_NewChangeRoleRoomState)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRoomType);
            DataOut.PutByte(m_nRoleRoomState);
            return true;
        }
    }
}
