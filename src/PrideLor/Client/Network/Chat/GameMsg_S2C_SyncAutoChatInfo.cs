/*
 * Decodes the automatic chat timing as two unsigned 32-bit values, the send space first and the
 * done space second.
 */
namespace PrideLor.Client.Network.Chat
{
    public class GameMsg_S2C_SyncAutoChatInfo : GameMsgBase
    {
        public uint m_nAutoSpeechSendSpace;
        public uint m_nAutoSpeechDoneSpace;

        public GameMsg_S2C_SyncAutoChatInfo()
            : base(GameMsgType.MSG_S2C_SyncAutoChatInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Both reads have the same width, so swapping them would swap the spaces with no
            // error.
            m_nAutoSpeechSendSpace = DataIn.GetUInt();
            m_nAutoSpeechDoneSpace = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncAutoChatInfo();
        }
    }
}
