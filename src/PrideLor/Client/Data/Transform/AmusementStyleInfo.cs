namespace PrideLor.Client.Data.Transform
{
    /// <summary>
    /// The look of an amusement room style: the room item's background sprite.
    /// </summary>
    public class AmusementStyleInfo
    {
        public string BackgroundAtlas { get; set; }
        public string BackgroundSprite { get; set; }
    }
}
