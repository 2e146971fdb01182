namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The mall share activity: its title and action name.
    /// </summary>
    public class CMallShareActivity
    {
        public string m_strTitle = string.Empty;
        public string m_strActionName = string.Empty;
    }
}
