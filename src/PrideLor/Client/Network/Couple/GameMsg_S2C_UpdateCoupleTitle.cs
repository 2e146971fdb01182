/*
 * Decodes a title change: the new title byte, then the new intimacy as an unsigned 32-bit value.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// The couple's title has changed with their intimacy.
    /// </summary>
    public class GameMsg_S2C_UpdateCoupleTitle : GameMsgBase
    {
        public byte m_NewTitle;
        public uint m_NewIntimacy;

        public GameMsg_S2C_UpdateCoupleTitle()
            : base(GameMsgType.MSG_S2C_UpdateCoupleTitle)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The one-byte title is read first; reading the intimacy first would take the title
            // byte as part of the intimacy and misread both.
            m_NewTitle = DataIn.GetByte();
            m_NewIntimacy = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateCoupleTitle();
        }
    }
}
