namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The amusement room: which item the local player is using (0: none).
    /// </summary>
    public class AmusementData
    {
        public static int m_MeItemIndex = 0;
    }
}
