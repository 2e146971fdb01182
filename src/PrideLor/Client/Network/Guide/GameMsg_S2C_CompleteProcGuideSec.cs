/*
 * Carries no payload and overrides neither doDecode nor doEncode, so only its message type
 * distinguishes it. CreateMsg returns a fresh instance.
 */
namespace PrideLor.Client.Network.Guide
{
    /// <summary>
    /// The process guide is complete.
    /// </summary>
    public class GameMsg_S2C_CompleteProcGuideSec : GameMsgBase
    {
        public GameMsg_S2C_CompleteProcGuideSec()
            : base(GameMsgType.MSG_S2C_CompleteProcGuideSec)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CompleteProcGuideSec();
        }
    }
}
