/*
 * Signals that the main player's dance group was dismissed. There is no payload and nothing is
 * read.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// My dance group was dismissed.
    /// </summary>
    public class GameMsg_S2C_DanceGroupRemoved : GameMsgBase
    {
        public GameMsg_S2C_DanceGroupRemoved()
            : base(GameMsgType.MSG_S2C_DanceGroupRemoved)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupRemoved();
        }
    }
}
