namespace PrideLor.Client.Common
{
    /// <summary>
    /// A role's sex as the server numbers it: 1 a boy, 2 a girl.
    /// </summary>
    public enum Sex_Type : byte
    {
        Male = 1,
        Female = 2,
    }
}
