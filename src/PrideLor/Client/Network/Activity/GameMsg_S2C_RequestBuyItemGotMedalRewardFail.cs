/*
 * Decodes the server's refusal of a buy-for-medal reward; the whole body is one string stored in
 * m_strError.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The buy-for-medal reward could not be taken: the tip.
    /// </summary>
    public class GameMsg_S2C_RequestBuyItemGotMedalRewardFail : GameMsgBase
    {
        /// <summary>
        /// Starts empty, not null, so code reading it before doDecode gets an empty string.
        /// </summary>
        public string m_strError = string.Empty;

        public GameMsg_S2C_RequestBuyItemGotMedalRewardFail()
            : base(GameMsgType.MSG_S2C_RequestBuyItemGotMedalRewardFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestBuyItemGotMedalRewardFail();
        }
    }
}
