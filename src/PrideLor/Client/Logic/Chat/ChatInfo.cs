namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// One line of chat: its channel, text and how it is shown.
    /// </summary>
    public class ChatInfo
    {
        public byte Channel { get; set; }

        public string ShowTxt { get; set; }

        public byte m_nShowType = 0;
    }
}
