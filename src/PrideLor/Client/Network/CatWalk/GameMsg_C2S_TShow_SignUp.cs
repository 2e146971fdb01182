/*
 * Builds the client sign-up request, which has an empty body; doEncode writes nothing and returns
 * true.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_C2S_TShow_SignUp : GameMsgBase {
        public GameMsg_C2S_TShow_SignUp()
            : base(GameMsgType.MSG_C2S_TShow_SignUp) {
        }

        public override bool doEncode(NetWriteBuffer DataOut) {
            return true;
        }
    }
}
