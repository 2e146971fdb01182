namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_ChangeWeddingRoomPwdSuc : GameMsgBase
    {
        /// <summary>
        /// Empty until doDecode assigns it, so it is not null before decoding.
        /// </summary>
        public string m_NewPwd = string.Empty;

        public GameMsg_S2C_ChangeWeddingRoomPwdSuc()
            : base(GameMsgType.MSG_S2C_ChangeWeddingRoomPwdSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_NewPwd = DataIn.GetPerfixString();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeWeddingRoomPwdSuc();
        }
    }
}
