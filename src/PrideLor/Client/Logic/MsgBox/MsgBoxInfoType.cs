namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// The message box's lists an entry goes to.
    /// </summary>
    public enum MsgBoxInfoType
    {
        Message,
        Function,
    }
}
