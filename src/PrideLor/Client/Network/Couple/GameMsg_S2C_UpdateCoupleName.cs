/*
 * Decodes the partner's new name from one prefixed string; CreateMsg returns an empty instance for
 * doDecode to fill.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// The partner's name has changed.
    /// </summary>
    public class GameMsg_S2C_UpdateCoupleName : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty string, so it is never null before decoding.
        /// </summary>
        public string m_NewName = string.Empty;

        public GameMsg_S2C_UpdateCoupleName()
            : base(GameMsgType.MSG_S2C_UpdateCoupleName)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_NewName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateCoupleName();
        }
    }
}
