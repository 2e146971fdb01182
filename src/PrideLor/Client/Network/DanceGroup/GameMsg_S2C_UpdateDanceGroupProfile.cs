/*
 * Holds the dance group's new profile text sent by the server. CreateMsg gives an empty instance,
 * and doDecode fills m_NewProfile from the buffer.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's profile text has changed.
    /// </summary>
    public class GameMsg_S2C_UpdateDanceGroupProfile : GameMsgBase
    {
        public string m_NewProfile = string.Empty;

        public GameMsg_S2C_UpdateDanceGroupProfile()
            : base(GameMsgType.MSG_S2C_UpdateDanceGroupProfile)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // This one string is the whole payload, and doDecode always returns true.
            m_NewProfile = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateDanceGroupProfile();
        }
    }
}
