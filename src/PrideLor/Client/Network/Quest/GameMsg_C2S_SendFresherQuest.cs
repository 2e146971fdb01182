namespace PrideLor.Client.Network.Quest
{
    /// <summary>
    /// Asks for the new-player quests; no body.
    /// </summary>
    public class GameMsg_C2S_SendFresherQuest : GameMsgBase
    {
        public GameMsg_C2S_SendFresherQuest()
            : base(GameMsgType.MSG_C2S_SendFresherQuest)
        {
        }
    }
}
