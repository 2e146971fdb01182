namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The boss event states: ended (free visit), open, boss beaten.
    /// </summary>
    public enum BigMamaActivityState : byte
    {
        BigMamaState_FreeVisite = 0,
        BigMamaState_Near = 1,
        BigMamaState_InActivity = 2,
    }
}
