// Stand-in for the phone platform SDK bridge (PCommonLogic): signs in the account of Resources/Setting/PlatformSetting.
using System;
using System.Collections.Generic;
using PrideLor.Client.Data.Setting;

public static class PCommonLogic
{
    private static PCallback<string> s_LogoutCallback;

    public static Platform_Type PlatformID
    {
        get { return Platform_Type.Asia; }
    }

    public static void ClearUnusedView()
    {
    }

    /// <summary>
    /// Replies "puid&amp;@&amp;account&amp;@&amp;token&amp;@&amp;phone" with a new session token.
    /// </summary>
    public static void SendLoginMessage(PCallback<string> callback)
    {
        Dictionary<string, string> setting = ServerSetting.LoadSettingFile("Setting/PlatformSetting");
        string accountName;
        string puid;
        string phone;
        if (!setting.TryGetValue("AccountName", out accountName) || string.IsNullOrEmpty(accountName))
        {
            callback(string.Empty);
            return;
        }
        if (!setting.TryGetValue("Puid", out puid))
        {
            puid = accountName;
        }
        setting.TryGetValue("Phone", out phone);
        callback(puid + "&@&" + accountName + "&@&" + Guid.NewGuid().ToString("N") + "&@&" + (phone ?? string.Empty));
    }

    public static void SendLoginOutMessage(PCallback callback)
    {
        callback();
    }

    public static void OnMessageLogout(PCallback<string> callback)
    {
        s_LogoutCallback = callback;
    }

    public static void SendSwitchAccountMessage()
    {
        if (s_LogoutCallback != null)
        {
            s_LogoutCallback(string.Empty);
        }
    }

    public static void RemoveAllMessageCallback()
    {
        s_LogoutCallback = null;
    }

    public static void RegisterMessageCallback(PCallback<string> callback)
    {
    }

    public static void GetFeedbackData(PCallback<string> callback)
    {
    }

    public static void OnPackageDownloaded(PCallback<string> callback)
    {
    }

    public static void SendUserCenterMessage()
    {
    }

    public static void SendAntiAddictionMessage()
    {
    }

    public static void SendEnterWorldMessage()
    {
    }

    public static void SendExitWorldMessage()
    {
    }

    public static void CallPlatformMethod(string methodName, string param)
    {
    }
}
