/*
 * Decodes a single ushort into m_nQuestCount; the message carries nothing else.
 */
namespace PrideLor.Client.Network.Quest
{
    public class GameMsg_S2C_UnRewardQuest : GameMsgBase
    {
        public ushort m_nQuestCount;

        public GameMsg_S2C_UnRewardQuest()
            : base(GameMsgType.MSG_S2C_UnRewardQuest)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nQuestCount = DataIn.GetUShort();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UnRewardQuest();
        }
    }
}
