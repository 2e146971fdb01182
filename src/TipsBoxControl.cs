using PrideLor.Client.Common;
using PrideLor.Client.Logic.Tips;

/// <summary>
/// The windows' tips boxes; they wait in TipsBoxMgr until answered.
/// </summary>
public static class TipsBoxControl
{
    public static void ShowOKTipsBox(string content)
    {
        TipsBoxMgr.ShowOKTipsBox(content);
    }

    public static void ShowOKTipsBox(string content, CallBKNoData okCallback)
    {
        TipsBoxMgr.ShowOKTipsBox(content, okCallback);
    }

    public static void ShowYesNoTipsBox(string content, CallBKNoData yesCallback)
    {
        TipsBoxMgr.ShowYesNoTipsBox(content, yesCallback, null);
    }

    /// <summary>
    /// Each callback is given its own data when its button is pressed.
    /// </summary>
    public static void ShowYesNoTipsBox(string content, Callback<object> yesCallback, object yesData, Callback<object> noCallback, object noData)
    {
        TipsBoxMgr.ShowYesNoTipsBox(content,
            yesCallback == null ? (CallBKNoData)null : () => yesCallback(yesData),
            noCallback == null ? (CallBKNoData)null : () => noCallback(noData));
    }
}
