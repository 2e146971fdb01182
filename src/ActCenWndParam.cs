using PrideLor.Client.Common;

/// <summary>
/// What the activity centre window opens on: the activity's page and the window to go back to.
/// </summary>
public class ActCenWndParam
{
    public UIFlag m_UiId = UIFlag.none;
    public int m_ActType = 0;
}
