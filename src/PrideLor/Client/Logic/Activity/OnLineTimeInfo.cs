namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The online-time reward: the reward being timed (0: not started) and the seconds left, counted down by MainLogic.
    /// </summary>
    public class OnLineTimeInfo
    {
        public bool m_ActivityOpen = false;
        public int m_CurIndex = 0;
        public float m_CurTimeRemain = 0f;

        public bool CanGetReward()
        {
            return m_CurIndex > 0 && m_CurTimeRemain <= 0f;
        }
    }
}
