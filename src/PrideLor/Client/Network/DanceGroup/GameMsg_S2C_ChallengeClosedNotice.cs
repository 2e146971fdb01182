/*
 * Tells the client that the challenge has closed. The message carries no payload and reads
 * nothing, so its message type alone is the notice.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group challenge has closed.
    /// </summary>
    public class GameMsg_S2C_ChallengeClosedNotice : GameMsgBase
    {
        public GameMsg_S2C_ChallengeClosedNotice()
            : base(GameMsgType.MSG_S2C_ChallengeClosedNotice)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChallengeClosedNotice();
        }
    }
}
