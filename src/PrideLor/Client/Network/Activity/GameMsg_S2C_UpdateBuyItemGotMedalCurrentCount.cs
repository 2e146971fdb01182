/*
 * Decodes the purchase progress of one buy-for-medal entry: a byte index naming the entry, then an
 * int count, in that order.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// How many items of a buy-for-medal entry are bought so far.
    /// </summary>
    public class GameMsg_S2C_UpdateBuyItemGotMedalCurrentCount : GameMsgBase
    {
        public byte m_nIndex;
        public int m_nCurrentCount;

        public GameMsg_S2C_UpdateBuyItemGotMedalCurrentCount()
            : base(GameMsgType.MSG_S2C_UpdateBuyItemGotMedalCurrentCount)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetByte();
            // A signed int, kept exactly as the server sent it, with no clamping.
            m_nCurrentCount = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateBuyItemGotMedalCurrentCount();
        }
    }
}
