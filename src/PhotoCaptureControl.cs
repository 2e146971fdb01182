using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The photo button; it hangs under the dock of the window that shows it, which is told when a
/// photo starts and ends.
/// </summary>
public class PhotoCaptureControl : MonoBehaviour
{
    public delegate void StartPhotoCallback();
    public delegate void FinishPhotoCallback();

    public static Transform s_Dock = null;
    public static bool s_bShowInMatch = false;
    public static StartPhotoCallback s_StartCallback = null;
    public static FinishPhotoCallback s_FinishCallback = null;
    public static ShareUIFlag s_ShareFlag = ShareUIFlag.None;

    public static void AttachPhotoCapture(Transform dock, bool bShowInMatch, StartPhotoCallback startCallback, FinishPhotoCallback finishCallback, ShareUIFlag shareFlag)
    {
        s_Dock = dock;
        s_bShowInMatch = bShowInMatch;
        s_StartCallback = startCallback;
        s_FinishCallback = finishCallback;
        s_ShareFlag = shareFlag;
    }

    public static void DettachPhotoCapture()
    {
        s_Dock = null;
        s_StartCallback = null;
        s_FinishCallback = null;
    }
}
