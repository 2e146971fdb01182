namespace PrideLor.Client.Data.Transform
{
    /// <summary>
    /// The look of an amusement room style: its title background and its room item background.
    /// </summary>
    public class AmusementStyleInfo
    {
        public string TitleBgAtlas = string.Empty;
        public string TitleBgSprite = string.Empty;
        public string BackgroundAtlas = string.Empty;
        public string BackgroundSprite = string.Empty;
    }
}
