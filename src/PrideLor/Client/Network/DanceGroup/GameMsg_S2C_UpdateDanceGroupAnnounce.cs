/*
 * Carries the new announcement text, read with GetPerfixString.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's announcement has changed.
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupAnnounce : GameMsgBase
    {
        /// <summary>
        /// Starts as an empty string, so the field is not null before decoding. doDecode then
        /// replaces it with the received text.
        /// </summary>
        public string m_NewAnnounce = string.Empty;

        public GameMsg_S2C_UpdateDanceGroupAnnounce()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupAnnounce)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_NewAnnounce = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateDanceGroupAnnounce();
        }
    }
}
