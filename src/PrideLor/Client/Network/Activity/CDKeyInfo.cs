namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The gift-code event: its title and text.
    /// </summary>
    public class CDKeyInfo
    {
        public string m_Title = string.Empty;
        public string m_Content = string.Empty;
    }
}
