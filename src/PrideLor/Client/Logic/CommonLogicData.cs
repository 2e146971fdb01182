namespace PrideLor.Client.Logic
{
    /// <summary>
    /// Game state shared by every module.
    /// </summary>
    public static class CommonLogicData
    {
        private static PlayerBase m_MainPlayer;

        /// <summary>
        /// The local player's object, set when it is created.
        /// </summary>
        public static PlayerBase MainPlayer
        {
            get { return m_MainPlayer; }
            set { m_MainPlayer = value; }
        }
    }
}
