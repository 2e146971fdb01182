using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// The full-screen switching cover shown while a view is replaced.
/// </summary>
public class SwitchingControl : MonoBehaviour
{
    private static bool s_bShowing = false;
    private static List<Callback> s_WaitEnd = new List<Callback>();

    public static IEnumerator ShowSwitching(bool bShowTips, int nProgress = 100)
    {
        s_bShowing = true;
        Debug.Log("Switching shown at " + nProgress);
        yield return null;
    }

    public static IEnumerator ShowSwitching(bool bShowTips, PrideLor.Client.Logic.Loading.LoadingType loadingType)
    {
        Debug.Log("Switching for " + loadingType);
        return ShowSwitching(bShowTips, 0);
    }

    public static void HideSwitching()
    {
        if (s_bShowing)
        {
            s_bShowing = false;
            Debug.Log("Switching hidden");
            List<Callback> waitEnd = new List<Callback>(s_WaitEnd);
            s_WaitEnd.Clear();
            foreach (Callback callback in waitEnd)
            {
                callback();
            }
        }
    }

    /// <summary>
    /// Runs the callback when the shown cover is hidden, or now if none is shown.
    /// </summary>
    public static void AttachWaitEnd(Callback callback)
    {
        if (s_bShowing)
        {
            s_WaitEnd.Add(callback);
        }
        else
        {
            callback();
        }
    }
}
