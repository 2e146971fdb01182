namespace PrideLor.Client.Network.Share
{
    /// <summary>
    /// Whether the first share of a window still gives a reward, and its activity's name.
    /// </summary>
    public class GameMsg_S2C_CanSocialShareFirst : GameMsgBase
    {
        public byte m_nUIFlag;
        public bool m_bCanDoFirstShare;
        public string m_sActivityName = string.Empty;

        public GameMsg_S2C_CanSocialShareFirst()
            : base(GameMsgType.MSG_S2C_CanSocialShareFirst)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nUIFlag = DataIn.GetByte();
            m_bCanDoFirstShare = DataIn.GetBool();
            m_sActivityName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CanSocialShareFirst();
        }
    }
}
