/*
 * Decodes the reply to claiming a quest reward as two ushorts, with the result code first and the
 * quest ID second.
 */
namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_GetQuestRewardResult : GameMsgBase
    {
        public ushort m_nResult;
        public ushort m_nQuestID;

        public GameMsg_S2C_GetQuestRewardResult()
            : base(GameMsgType.MSG_S2C_GetQuestRewardResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // This order must match the sender's, or the result and the ID would be swapped.
            m_nResult = DataIn.GetUShort();
            m_nQuestID = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetQuestRewardResult();
        }
    }
}
