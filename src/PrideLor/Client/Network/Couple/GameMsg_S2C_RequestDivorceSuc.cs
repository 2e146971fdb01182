namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// A divorce was asked for: whether the player has the smaller role id.
    /// </summary>
    public class GameMsg_S2C_RequestDivorceSuc : GameMsgBase
    {
        public bool m_bSmallRoleId;

        public GameMsg_S2C_RequestDivorceSuc()
            : base(GameMsgType.MSG_S2C_RequestDivorceSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bSmallRoleId = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestDivorceSuc();
        }
    }
}
