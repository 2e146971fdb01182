using PrideLor.Client.Logic.Tips;

/// <summary>
/// The tips box window's entry: a box is queued with TipsBoxMgr.
/// </summary>
public static class TipsBoxControl
{
    public static void ShowOKTipsBox(string content)
    {
        TipsBoxMgr.ShowOKTipsBox(content);
    }
}
