namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// A cloth effect suit the player owns, and the transform it unlocks.
    /// </summary>
    public class PlayerClothEffectSuit
    {
    }
}
