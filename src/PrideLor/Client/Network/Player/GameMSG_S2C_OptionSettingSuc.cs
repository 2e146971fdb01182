/*
 * Decodes the server's reply that an option was set into two public bytes, read in a fixed order,
 * and CreateMsg gives a fresh instance for each message that arrives.
 */
namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// An option was set: the option and its new state.
    /// </summary>
    public class GameMSG_S2C_OptionSettingSuc : GameMsgBase
    {
        public byte m_nOption;
        public byte m_bState;

        public GameMSG_S2C_OptionSettingSuc()
            : base(GameMsgType.MSG_S2C_OptionSettingSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The option byte comes first and the state byte second, so swapping these two reads
            // would mix them up.
            m_nOption = DataIn.GetByte();
            m_bState = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_OptionSettingSuc();
        }
    }
}
