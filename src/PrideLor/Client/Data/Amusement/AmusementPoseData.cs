namespace PrideLor.Client.Data.Amusement
{
    /// <summary>
    /// A pose a player can strike in an amusement room.
    /// </summary>
    public class AmusementPoseData
    {
        public int m_PoseID;
    }
}
