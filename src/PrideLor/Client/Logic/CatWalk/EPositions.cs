namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// A dancer's place in the catwalk show: 0 to 2 the own team on the left, 3 to 5 the other.
    /// </summary>
    public enum EPositions : byte
    {
        E_P_0,
        E_P_1,
        E_P_2,
        E_P_3,
        E_P_4,
        E_P_5,
    }
}
