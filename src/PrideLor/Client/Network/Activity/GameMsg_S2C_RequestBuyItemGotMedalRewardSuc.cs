/*
 * Decodes which buy-for-medal entry's reward was taken; the body is a single byte index.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The buy-for-medal reward of an entry was taken.
    /// </summary>
    public class GameMsg_S2C_RequestBuyItemGotMedalRewardSuc : GameMsgBase
    {
        /// <summary>
        /// One byte on the wire, so the index ranges from 0 to 255.
        /// </summary>
        public byte m_nIndex;

        public GameMsg_S2C_RequestBuyItemGotMedalRewardSuc()
            : base(GameMsgType.MSG_S2C_RequestBuyItemGotMedalRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestBuyItemGotMedalRewardSuc();
        }
    }
}
