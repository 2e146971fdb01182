namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// A merry-go-round ride: the time already elapsed in it and the music it plays.
    /// </summary>
    public class AmusementEventParam_MerryGoRound : AmusementEventParam
    {
        public float m_Duration;
        public string m_MusicName = string.Empty;
    }
}
