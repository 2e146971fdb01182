namespace PrideLor.Client.Common
{
    /// <summary>
    /// The guides a role can finish.
    /// </summary>
    public enum GuideType : byte
    {
        BigMamaComplete,
    }
}
