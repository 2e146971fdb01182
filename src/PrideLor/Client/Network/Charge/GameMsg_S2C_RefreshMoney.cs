/*
 * Decodes one unsigned 32-bit value into nMoney; CreateMsg returns an empty instance for doDecode
 * to fill.
 */
namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// The player's gold now.
    /// </summary>
    public class GameMsg_S2C_RefreshMoney : GameMsgBase
    {
        public uint nMoney;

        public GameMsg_S2C_RefreshMoney()
            : base(GameMsgType.MSG_S2C_RefreshMoney)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Four bytes, kept as the raw unsigned value with no range check.
            nMoney = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshMoney();
        }
    }
}
