namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The answer to a sign-up; the name after the underscore is the tips key of a failure.
    /// </summary>
    public enum ETShowSignUpRes : byte
    {
        ETShowSignUpRes_Succeed,
    }
}
