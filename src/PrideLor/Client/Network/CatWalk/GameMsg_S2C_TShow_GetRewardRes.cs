/*
 * Decodes a reward claim result: a byte cast to ETShowGetRewardRes, then the log ID string, read
 * with GetPerfixString.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class GameMsg_S2C_TShow_GetRewardRes : GameMsgBase {
        public ETShowGetRewardRes m_eResult;
        public string m_strLogID;
        public GameMsg_S2C_TShow_GetRewardRes()
            : base(GameMsgType.MSG_S2C_TShow_GetRewardRes) {
        }

        public override bool doDecode(NetReadBuffer DataIn) {
            // The cast accepts any byte, including values with no named enum member.
            m_eResult = (ETShowGetRewardRes)DataIn.GetByte();
            m_strLogID = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg() {
            return new GameMsg_S2C_TShow_GetRewardRes();
        }
    }
}
