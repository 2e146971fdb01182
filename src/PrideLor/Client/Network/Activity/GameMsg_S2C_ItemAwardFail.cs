/*
 * Server notice that an award code was refused; it carries no fields, so the message type alone
 * gives the outcome.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The award code was refused.
    /// </summary>
    public class GameMsg_S2C_ItemAwardFail : GameMsgBase
    {
        public GameMsg_S2C_ItemAwardFail()
            : base(GameMsgType.MSG_S2C_ItemAwardFail)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ItemAwardFail();
        }
    }
}
