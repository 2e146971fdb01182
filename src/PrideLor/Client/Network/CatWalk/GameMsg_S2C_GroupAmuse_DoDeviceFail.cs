namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// A failed request to use a device in the catwalk amusement room: the tips key of the error.
    /// </summary>
    public class GameMsg_S2C_GroupAmuse_DoDeviceFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_GroupAmuse_DoDeviceFail()
            : base(GameMsgType.MSG_S2C_GroupAmuse_DoDeviceFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_DoDeviceFail();
        }
    }
}
