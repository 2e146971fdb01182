/*
 * Decodes two unsigned 32-bit values in order, nPt first and then m_nMCoinCount.
 */
namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// The player's M-coins now and the total ever held.
    /// </summary>
    public class GameMsg_S2C_RefreshPt : GameMsgBase
    {
        public uint nPt;
        public uint m_nMCoinCount;

        public GameMsg_S2C_RefreshPt()
            : base(GameMsgType.MSG_S2C_RefreshPt)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Order matters: the first four bytes go to nPt and the next four to m_nMCoinCount,
            // and both have the same width, so a swap would go unnoticed.
            nPt = DataIn.GetUInt();
            m_nMCoinCount = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshPt();
        }
    }
}
