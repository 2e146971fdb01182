namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// A player in the scene moved to a point: role id, then x, y, z.
    /// </summary>
    public class GameMsg_S2C_PlayerMoveTo : GameMsgBase
    {
        public uint m_RoleId;
        public float m_PosX;
        public float m_PosY;
        public float m_PosZ;

        public GameMsg_S2C_PlayerMoveTo()
            : base(GameMsgType.MSG_S2C_PlayerMoveTo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_PosX = DataIn.GetFloat();
            m_PosY = DataIn.GetFloat();
            m_PosZ = DataIn.GetFloat();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PlayerMoveTo();
        }
    }
}
