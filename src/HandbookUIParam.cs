using PrideLor.Client.Common;

/// <summary>
/// Opening parameters for the handbook: which library it shows, and the window (with its own
/// parameter) to go back to.
/// </summary>
public class HandbookUIParam
{
    public HandbookUIType mShowUIType;
    public UIFlag mFromUIFlag = UIFlag.none;
    public object mParam;
}
