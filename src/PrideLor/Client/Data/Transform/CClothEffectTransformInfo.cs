namespace PrideLor.Client.Data.Transform
{
    /// <summary>
    /// A cloth effect transform: the title effect over the player and its width, the title shown in chat and the horn look.
    /// </summary>
    public class CClothEffectTransformInfo
    {
        public string TitleEffectResName { get; set; }

        public uint TitleEffectWidth { get; set; }

        public string TitleEffectUIResName { get; set; }

        public byte HornType { get; set; }
    }
}
