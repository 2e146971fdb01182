namespace PrideLor.Client.Data.Chat
{
    /// <summary>
    /// A chat motion icon: the atlas and sprite it is drawn from.
    /// </summary>
    public class CChatMotionInfo
    {
        public string AtlasName { get; set; }

        public string SpriteName { get; set; }
    }
}
