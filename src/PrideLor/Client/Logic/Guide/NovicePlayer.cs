namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// A player made only for the novice teaching, whose model is copied onto a stand.
    /// </summary>
    public class NovicePlayer
    {
        public PlayerBase m_Player = null;
    }
}
