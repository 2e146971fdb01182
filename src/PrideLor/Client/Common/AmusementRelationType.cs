namespace PrideLor.Client.Common
{
    /// <summary>
    /// A player's side in a shared use of an amusement device.
    /// </summary>
    public class AmusementRelationType
    {
        public const byte Inviter = 1;
        public const byte Invitee = 2;
    }
}
