namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The result of a show outfit change; Unknown is success, and the name after the underscore is the tips key of a failure.
    /// </summary>
    public enum ETShowErrorCode : byte
    {
        TShowErrorCode_Unknown,
    }
}
