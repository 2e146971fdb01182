namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// A notice kept in the message box: its text and what kind of notice it is.
    /// </summary>
    public class TipInfo
    {
        public string tips = string.Empty;
        public TipMsgType type;
    }
}
