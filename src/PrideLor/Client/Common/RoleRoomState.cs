namespace PrideLor.Client.Common
{
    /// <summary>
    /// A room member's state: waiting, ready, dancing, finished; sent as one byte.
    /// </summary>
    public enum RoleRoomState : byte
    {
        Wait,
        Ready,
        Start,
        End,
    }
}
