namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// A room could not be created: the tips key of the reason.
    /// </summary>
    public class GameMsg_S2C_CreateRoomFail : GameMsgBase
    {
        public string m_strError;

        public GameMsg_S2C_CreateRoomFail()
            : base(GameMsgType.MSG_S2C_CreateRoomFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CreateRoomFail();
        }
    }
}
