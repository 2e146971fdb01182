namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A failed request to invite players: the tips key of the error.
    /// </summary>
    public class GameMsg_S2C_InviteAmusementPlayerFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_InviteAmusementPlayerFail()
            : base(GameMsgType.MSG_S2C_AmuseInvitePlayerFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InviteAmusementPlayerFail();
        }
    }
}
