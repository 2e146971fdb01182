/*
 * Has no fields and no doDecode or doEncode of its own, so its message type alone sets it apart.
 * CreateMsg returns a new instance.
 */
namespace PrideLor.Client.Network.Guide
{
    /// <summary>
    /// The dance animation guide is complete.
    /// </summary>
    public class GameMsg_S2C_CompleteDanceAniSuc : GameMsgBase
    {
        public GameMsg_S2C_CompleteDanceAniSuc()
            : base(GameMsgType.MSG_S2C_CompleteDanceAniSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CompleteDanceAniSuc();
        }
    }
}
