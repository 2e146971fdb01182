/*
 * Decodes the reply to a rival-name request: one byte cast to the result enum, then the name as a
 * prefixed string. CreateMsg returns an empty instance for doDecode to fill.
 */
namespace PrideLor.Client.Network.CatWalk {
    /// <summary>
    /// The answer to GameMsg_C2S_TShow_RequestEnemyName: the result, then the rival's name.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestEnemyName : GameMsgBase {
        public ETShowRequestEnemyNameRes m_eResult;
        public string m_strEnemyName;
        public GameMsg_S2C_TShow_RequestEnemyName()
            : base(GameMsgType.MSG_S2C_TShow_RequestEnemyNameRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            // The byte is cast straight to the enum with no range check, so a value with no named
            // member still passes through.
            m_eResult = (ETShowRequestEnemyNameRes)DataIn.GetByte();
            m_strEnemyName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_RequestEnemyName();
        }
    }
}
