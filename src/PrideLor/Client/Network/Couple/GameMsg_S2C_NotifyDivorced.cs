/*
 * A notice with no fields and no doDecode; the message type alone carries it, and CreateMsg
 * returns a fresh instance.
 */
namespace PrideLor.Client.Network.Couple
{
    /// <summary>
    /// My partner divorced me.
    /// </summary>
    public class GameMsg_S2C_NotifyDivorced : GameMsgBase
    {
        public GameMsg_S2C_NotifyDivorced()
            : base(GameMsgType.MSG_S2C_NotifyDivorced)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyDivorced();
        }
    }
}
