namespace PrideLor.Client.Common
{
    /// <summary>
    /// Where a player goes on leaving an amusement room.
    /// </summary>
    public enum RoomQuitToOther : byte
    {
        Unknown,
        RQR_LoginSelectRole,
    }
}
