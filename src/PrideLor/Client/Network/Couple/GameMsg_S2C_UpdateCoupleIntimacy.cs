/*
 * Decodes the couple's new intimacy as one unsigned 32-bit value; CreateMsg returns an empty
 * instance for doDecode to fill.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// The couple's intimacy has changed.
    /// </summary>
    public class GameMsg_S2C_UpdateCoupleIntimacy : GameMsgBase
    {
        public uint m_NewIntimacy;

        public GameMsg_S2C_UpdateCoupleIntimacy()
            : base(GameMsgType.MSG_S2C_UpdateCoupleIntimacy)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Four bytes, read into m_NewIntimacy with no range check.
            m_NewIntimacy = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateCoupleIntimacy();
        }
    }
}
