namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// A failed request to leave the catwalk amusement room: the tips key of the error.
    /// </summary>
    public class GameMsg_S2C_GroupAmuse_QuitRoomFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_GroupAmuse_QuitRoomFail()
            : base(GameMsgType.MSG_S2C_GroupAmuse_QuitRoomFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GroupAmuse_QuitRoomFail();
        }
    }
}
