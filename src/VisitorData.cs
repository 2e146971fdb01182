using System.Collections;

/// <summary>
/// What the guest tips window says and what it opens when closed.
/// </summary>
public class VisitorData
{
    public VisitorTipsType tipsType = VisitorTipsType.None;
    public System.Func<IEnumerator> firstEnterOpenUI = null;
}
