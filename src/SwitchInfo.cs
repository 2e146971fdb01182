using PrideLor.Client.Common;

/// <summary>
/// A move from one building's window straight to another's.
/// </summary>
public class SwitchInfo
{
    public UIFlag m_FromUI;
    public UIFlag m_ToUI;

    public SwitchInfo(UIFlag fromUI, UIFlag toUI)
    {
        m_FromUI = fromUI;
        m_ToUI = toUI;
    }
}
