namespace PrideLor.Client.Data.Transform
{
    /// <summary>
    /// A cloth effect transform: the title effect over the player and its width.
    /// </summary>
    public class CClothEffectTransformInfo
    {
        public string TitleEffectResName { get; set; }

        public float TitleEffectWidth { get; set; }
    }
}
