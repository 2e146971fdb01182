namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// A player in the scene changed how it moves: role id, then the move type.
    /// </summary>
    public class GameMsg_S2C_PlayerMoveType : GameMsgBase
    {
        public uint m_RoleId;
        public byte m_MoveType;

        public GameMsg_S2C_PlayerMoveType()
            : base(GameMsgType.MSG_S2C_PlayerMoveType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_MoveType = DataIn.GetByte();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PlayerMoveType();
        }
    }
}
