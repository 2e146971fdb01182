namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// How far the player has completed one cloth effect suit.
    /// </summary>
    public class ClothEffectHandbookProgress
    {
        public uint m_CompleteProgress;
    }
}
