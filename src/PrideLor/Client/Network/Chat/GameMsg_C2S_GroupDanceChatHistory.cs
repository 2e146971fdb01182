namespace PrideLor.Client.Network.Chat
{
    /// <summary>
    /// Asks for the dance group chat history; no body.
    /// </summary>
    public class GameMsg_C2S_GroupDanceChatHistory : GameMsgBase
    {
        public GameMsg_C2S_GroupDanceChatHistory()
            : base(GameMsgType.MSG_C2S_GroupDanceChatHistory)
        {
        }
    }
}
