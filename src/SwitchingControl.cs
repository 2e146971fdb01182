using System.Collections;
using UnityEngine;

/// <summary>
/// The full-screen switching cover shown while a view is replaced.
/// </summary>
public class SwitchingControl : MonoBehaviour
{
    private static bool s_bShowing = false;

    public static IEnumerator ShowSwitching(bool bShowTips, int nProgress)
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
        }
    }
}
