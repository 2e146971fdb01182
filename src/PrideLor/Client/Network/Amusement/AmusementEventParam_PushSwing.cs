namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A push-swing ride: the time already elapsed in it.
    /// </summary>
    public class AmusementEventParam_PushSwing : AmusementEventParam
    {
        public float m_Duration;
    }
}
