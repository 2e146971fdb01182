namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to a rival name request; the name after the underscore is the tips key of a failure.
    /// </summary>
    public enum ETShowRequestEnemyNameRes : byte
    {
        ETShowRequestEnemyNameRes_Succeed,
        ETShowRequestEnemyNameRes_NoEnemy,
    }
}
