namespace PrideLor.Client.Common
{
    /// <summary>
    /// What a player's body is built for.
    /// </summary>
    public enum PhysicsType : byte
    {
        Player,
        NPCGuide,
        BigMama,
    }
}
