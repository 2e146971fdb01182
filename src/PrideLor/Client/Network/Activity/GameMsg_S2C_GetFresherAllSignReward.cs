/*
 * Server notice that the newcomer all-sign-in reward was given; it has no fields, so the message
 * type is its whole content.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The newcomer's all-sign-in reward was given.
    /// </summary>
    public class GameMsg_S2C_GetFresherAllSignReward : GameMsgBase
    {
        public GameMsg_S2C_GetFresherAllSignReward()
            : base(GameMsgType.MSG_S2C_GetFresherAllSignReward)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetFresherAllSignReward();
        }
    }
}
