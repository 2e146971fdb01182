namespace PrideLor.Client.Data.Transform
{
    /// <summary>
    /// The look of an amusement room's colour: the atlas and sprite of its title background.
    /// </summary>
    public class AmusementStyleInfo
    {
        public string TitleBgAtlas = string.Empty;
        public string TitleBgSprite = string.Empty;
    }
}
