namespace PrideLor.Client.Data.Chat
{
    /// <summary>
    /// A big horn look: the frame sprite drawn around the message (none for a plain horn).
    /// </summary>
    public class ChatHornInfo
    {
        public string m_HornContentEffect = string.Empty;
    }
}
