namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The amusement room the main player is in; room id 0 means none.
    /// </summary>
    public class AmusementData
    {
        public static uint m_RoomId = 0;
    }
}
