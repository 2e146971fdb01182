/*
 * Decodes one unsigned 32-bit value into nPtBind; CreateMsg returns an empty instance for doDecode
 * to fill.
 */
namespace PrideLor.Client.Network.Charge
{
    /// <summary>
    /// The player's bound M-coins now.
    /// </summary>
    public class GameMsg_S2C_RefreshPtBind : GameMsgBase
    {
        public uint nPtBind;

        public GameMsg_S2C_RefreshPtBind()
            : base(GameMsgType.MSG_S2C_RefreshPtBind)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Four bytes, kept as the raw unsigned value with no range check.
            nPtBind = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshPtBind();
        }
    }
}
