namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// The server has no role for the account yet and asks for one; it carries the loading screen advertisement.
    /// </summary>
    public class GameMsg_S2C_RequireCreateRole : GameMsgBase
    {
        public string m_LoadingAD = string.Empty;

        public GameMsg_S2C_RequireCreateRole()
            : base(GameMsgType.MSG_S2C_RequireCreateRole)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_LoadingAD = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequireCreateRole();
        }
    }
}
