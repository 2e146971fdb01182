/*
 * Decodes the sign-up reply as a single byte cast to ETShowSignUpRes.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_SignUpRes : GameMsgBase {
        public ETShowSignUpRes m_eResult;
        public GameMsg_S2C_TShow_SignUpRes()
            : base(GameMsgType.MSG_S2C_TShow_SignUpRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            // The cast has no range check; a byte with no named member still becomes an enum
            // value.
            m_eResult = (ETShowSignUpRes)DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_SignUpRes();
        }
    }
}
