namespace PrideLor.Client.Common
{
    /// <summary>
    /// What using a scene item does to the player.
    /// </summary>
    public class BehaviourID
    {
        public const byte PlayerUseDevice = 1;
        public const byte PlayerPerformanceOnce = 2;
        public const byte PlayerExpressLoveOnDevice = 3;
        public const byte PlayerFollowMovableItem = 4;
    }
}
