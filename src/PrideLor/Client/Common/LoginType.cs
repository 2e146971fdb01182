namespace PrideLor.Client.Common
{
    /// <summary>
    /// How the account signed in, as the platform's user type number: UCSDK is the SDK's guest sign-in.
    /// </summary>
    public enum LoginType : byte
    {
        UCSDK = 1,
    }
}
