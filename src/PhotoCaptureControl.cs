/*
 * Keeps one photo button object at a time under a given dock, together with the start and finish
 * callbacks to run around a capture; attaching again replaces both the button and the callbacks,
 * and detaching clears them.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Capture;
using UnityEngine;

/// <summary>
/// The photo button, under the dock of the window that shows it.
/// </summary>
public class PhotoCaptureControl : MonoBehaviour
{
    public delegate void StartPhotoCallback();
    public delegate void FinishPhotoCallback();

    public static StartPhotoCallback s_StartCallback = null;
    public static FinishPhotoCallback s_FinishCallback = null;
    private static GameObject s_Button = null;

    public static void AttachPhotoCapture(Transform dock, bool bShowInMatch, StartPhotoCallback startCallback, FinishPhotoCallback finishCallback, ShareUIFlag shareFlag)
    {
        s_StartCallback = startCallback;
        s_FinishCallback = finishCallback;
        if (s_Button != null)
        {
            // Unity destroys the old button at the end of the frame, so for that frame the old and
            // new buttons both exist.
            Destroy(s_Button);
        }
        s_Button = new GameObject("PhotoCapture");
        s_Button.AddComponent<PhotoCaptureControl>();
        s_Button.transform.parent = dock;
    }

    public static void DettachPhotoCapture()
    {
        if (s_Button != null)
        {
            Destroy(s_Button);
            s_Button = null;
        }
        s_StartCallback = null;
        s_FinishCallback = null;
    }

    void OnClick()
    {
        // The callbacks are read at click time, so detaching during a capture does not stop this
        // capture's callbacks; the image data passed back is ignored.
        StartPhotoCallback start = s_StartCallback;
        FinishPhotoCallback finish = s_FinishCallback;
        CaptureData.CaptureImage(data => { if (start != null) start(); }, data => { if (finish != null) finish(); }, UIFlag.none);
    }
}
