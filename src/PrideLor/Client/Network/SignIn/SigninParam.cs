namespace PrideLor.Client.Network.SignIn
{
    /// <summary>
    /// One day of the sign-in month: 0 not signed, 1 can be signed late, 2 signed.
    /// </summary>
    public class SigninParam
    {
        public byte m_SigninState;
    }
}
