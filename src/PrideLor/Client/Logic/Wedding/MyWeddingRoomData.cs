namespace PrideLor.Client.Logic.Wedding
{
    /// <summary>
    /// The wedding room the main player is in; room id 0 means none.
    /// </summary>
    public partial class MyWeddingRoomData
    {
        public static uint m_WeddingRoomId = 0;
    }
}
