/*
 * Decodes one unsigned 32-bit value into nChange; CreateMsg returns an empty instance for doDecode
 * to fill.
 */
namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// The player's change coins now.
    /// </summary>
    public class GameMsg_S2C_RefreshChange : GameMsgBase
    {
        public uint nChange;

        public GameMsg_S2C_RefreshChange()
            : base(GameMsgType.MSG_S2C_RefreshChange)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Four bytes, kept as the raw unsigned value with no range check.
            nChange = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshChange();
        }
    }
}
