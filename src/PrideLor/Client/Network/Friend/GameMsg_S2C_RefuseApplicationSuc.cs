/*
 * Has no fields and overrides neither doDecode nor doEncode, so only its message type sets it
 * apart. CreateMsg returns a fresh instance.
 */
namespace PrideLor.Client.Network.Friend
{
    /// <summary>
    /// The friend application was refused.
    /// </summary>
    public class GameMsg_S2C_RefuseApplicationSuc : GameMsgBase
    {
        public GameMsg_S2C_RefuseApplicationSuc()
            : base(GameMsgType.MSG_S2C_RefuseApplicationSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefuseApplicationSuc();
        }
    }
}
