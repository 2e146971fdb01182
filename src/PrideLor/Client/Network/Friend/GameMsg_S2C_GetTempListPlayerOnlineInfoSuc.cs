namespace PrideLor.Client.Network.Friend
{
    /// <summary>
    /// The online state of a temporary list's players: the list's type, then the black list answer's form.
    /// </summary>
    public class GameMsg_S2C_GetTempListPlayerOnlineInfoSuc : GameMsg_S2C_GetBlackListOnlineInfoSuc
    {
        public byte m_nListType;

        public GameMsg_S2C_GetTempListPlayerOnlineInfoSuc()
            : base(GameMsgType.MSG_S2C_GetTempListPlayerInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nListType = DataIn.GetByte();
            return base.doDecode(DataIn);
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetTempListPlayerOnlineInfoSuc();
        }
    }
}
