namespace PrideLor.Client.Network.Login
{
    /// <summary>
    /// The login's result, 0 for success, and the tip key of the error otherwise.
    /// </summary>
    public class GameMsg_LoginResult : GameMsgBase
    {
        public byte nResult;
        public string m_strError = string.Empty;

        public GameMsg_LoginResult()
            : base(GameMsgType.MSG_ACCOUNT_LoginResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            nResult = DataIn.GetByte();
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_LoginResult();
        }
    }
}
