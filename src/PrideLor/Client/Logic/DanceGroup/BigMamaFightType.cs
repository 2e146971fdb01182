namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// Who beat the boss: one of the two helper NPCs or the group itself.
    /// </summary>
    public enum BigMamaFightType : byte
    {
        BigMama_Lian = 0,
        BigMama_Ruan = 1,
        BigMama_OrgType = 2,
    }
}
