namespace PrideLor.Client.Logic.Activity
{
    /// <summary>
    /// The online-time reward: seconds left until the next one, counted down by MainLogic.
    /// </summary>
    public class OnLineTimeInfo
    {
        public float m_CurTimeRemain = 0f;
    }
}
