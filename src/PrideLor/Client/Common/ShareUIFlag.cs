namespace PrideLor.Client.Common
{
    /// <summary>
    /// Which window a photo share was started from.
    /// </summary>
    public enum ShareUIFlag
    {
        None,
        Mall,
        Studio,
    }
}
