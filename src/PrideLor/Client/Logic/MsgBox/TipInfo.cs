namespace PrideLor.Client.Logic.MsgBox
{
    /// <summary>
    /// A notice kept in the message box: its text, what kind of notice it is, and what its yes button acts on.
    /// </summary>
    public class TipInfo
    {
        public string tips = string.Empty;
        public TipMsgType type;
        public object paramYes;
    }
}
