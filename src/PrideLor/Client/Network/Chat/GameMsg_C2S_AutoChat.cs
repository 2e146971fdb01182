namespace PrideLor.Client.Network.Chat
{
    /// <summary>
    /// One send of the repeated horn speech; the server answers with MSG_S2C_AutoChatResponse.
    /// </summary>
    public class GameMsg_C2S_AutoChat : GameMsgBase
    {
        public string m_strText = string.Empty;

        public GameMsg_C2S_AutoChat()
            : base(GameMsgType.MSG_C2S_AutoChat)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_strText);
            return true;
        }
    }
}
