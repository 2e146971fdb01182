/*
 * Server notice that an award code was accepted; it carries no fields, and CreateMsg returns a new
 * empty instance each time.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The award code was accepted.
    /// </summary>
    public class GameMsg_S2C_ItemAwardSuc : GameMsgBase
    {
        public GameMsg_S2C_ItemAwardSuc()
            : base(GameMsgType.MSG_S2C_ItemAwardSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ItemAwardSuc();
        }
    }
}
