namespace PrideLor.Client.Network.Share
{
    /// <summary>
    /// The server's answer to a share: the tip to show.
    /// </summary>
    public class GameMsg_S2C_SocialShare : GameMsgBase
    {
        public string m_strTip = string.Empty;

        public GameMsg_S2C_SocialShare()
            : base(GameMsgType.MSG_S2C_SocialShare)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strTip = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SocialShare();
        }
    }
}
