// Stand-in for the phone platform SDK bridge (PAutoUpdateLogic): the resource URL and the device's memory.
using System;
using PrideLor.Client.Data.Setting;
using UnityEngine;

public static class PAutoUpdateLogic
{
    public static void DownloadPackage()
    {
        Debug.Log("PAutoUpdateLogic, no package to download");
    }

    public static string GetResDownLoadURL()
    {
        return ServerSetting.WWWDownLoadUrl;
    }

    /// <summary>
    /// In MB.
    /// </summary>
    public static int GetMemorySize()
    {
        return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }
}
