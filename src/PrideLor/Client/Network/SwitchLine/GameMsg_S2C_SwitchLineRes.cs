namespace PrideLor.Client.Network.SwitchLine
{
    /// <summary>
    /// The answer to a line switch: 0 done, 1 no such line, 2 line full, 3 other package, else an error.
    /// </summary>
    public class GameMsg_S2C_SwitchLineRes : GameMsgBase
    {
        public int m_Res;

        public GameMsg_S2C_SwitchLineRes()
            : base(GameMsgType.MSG_S2C_SwitchLineRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Res = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SwitchLineRes();
        }
    }
}
