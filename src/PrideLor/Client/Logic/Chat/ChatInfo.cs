namespace PrideLor.Client.Logic.Chat
{
    /// <summary>
    /// One line of chat: its channel, text and how it is shown, who sent it and to whom.
    /// </summary>
    public class ChatInfo
    {
        public byte Channel { get; set; }

        public string ShowTxt { get; set; }

        public uint SendRoleId { get; set; }

        public string SendRoleName { get; set; }

        public uint RecRoleId { get; set; }

        public string RecRoleName { get; set; }

        public byte ClickSex { get; set; }

        /// <summary>
        /// The sender's text colour, 0xRRGGBB.
        /// </summary>
        public uint TxtColor { get; set; }

        public byte HornType { get; set; }

        public bool m_bIsVIP = false;
        public ushort m_nVIPLevel = 0;
        public bool m_nIsVoice = false;
        public uint m_ClothEffectTransformID = 0;

        /// <summary>
        /// A VIP badge shows only right after a VIP sender's name, so a badge code typed in the text is not shown.
        /// </summary>
        public bool NeedShowVIP(string showTxt)
        {
            return m_bIsVIP && !string.IsNullOrEmpty(SendRoleName) && showTxt.EndsWith(SendRoleName);
        }
    }
}
