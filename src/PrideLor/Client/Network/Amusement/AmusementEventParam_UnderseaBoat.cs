namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// An undersea boat ride: the time already elapsed in it.
    /// </summary>
    public class AmusementEventParam_UnderseaBoat : AmusementEventParam
    {
        public float m_Duration;
    }
}
