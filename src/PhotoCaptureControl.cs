using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The photo button, docked under a window; it calls the window back when a photo starts and ends.
/// </summary>
public class PhotoCaptureControl : MonoBehaviour
{
    public delegate void StartPhotoCallback();

    public delegate void FinishPhotoCallback();

    private static Transform s_Dock = null;
    private static StartPhotoCallback s_OnStart = null;
    private static FinishPhotoCallback s_OnFinish = null;

    public static void AttachPhotoCapture(Transform dock, bool bShowShare, StartPhotoCallback onStart, FinishPhotoCallback onFinish, ShareUIFlag shareFlag)
    {
        s_Dock = dock;
        s_OnStart = onStart;
        s_OnFinish = onFinish;
    }

    public static void DettachPhotoCapture()
    {
        s_Dock = null;
        s_OnStart = null;
        s_OnFinish = null;
    }
}
