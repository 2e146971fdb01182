namespace PrideLor.Client.Common
{
    /// <summary>
    /// Where a player goes on leaving a ceremony room; sent as one byte.
    /// </summary>
    public enum ECeremonyRoomQuitTo : byte
    {
        QuitTo_World,
    }
}
