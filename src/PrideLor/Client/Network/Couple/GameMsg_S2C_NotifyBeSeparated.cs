/*
 * A notice with no body: receiving this message type is its whole content, and CreateMsg returns a
 * fresh instance.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// My partner separated from me.
    /// </summary>
    public class GameMsg_S2C_NotifyBeSeparated : GameMsgBase
    {
        public GameMsg_S2C_NotifyBeSeparated()
            : base(GameMsgType.MSG_S2C_NotifyBeSeparated)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyBeSeparated();
        }
    }
}
