/// <summary>
/// What a window is opened with: the extra data its opener gave.
/// </summary>
public class WndData
{
    public object ExData;
}
