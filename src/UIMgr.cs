/*
 * Opens and closes UI windows by UIFlag. Windows load on demand from Resources at "UI/" plus the
 * flag's name, are cached by flag, and are reused until DestoryAllUI destroys and forgets them.
 * s_Showing records which flags are shown: showing a window activates it and calls OnShowWnd, and
 * hiding calls OnHideWnd and deactivates it. The IEnumerator methods do nothing until first
 * iterated, and except for RevertCloth they finish in that step.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Room;
using UnityEngine;

/// <summary>
/// Opens windows from their prefabs (UI/&lt;UIFlag name&gt;) and keeps which are shown.
/// </summary>
public static class UIMgr
{
    /// <summary>
    /// A destroyed window compares equal to null in Unity, so LoadWnd loads that flag again.
    /// </summary>
    private static Dictionary<UIFlag, UIWnd> s_Windows = new Dictionary<UIFlag, UIWnd>();
    /// <summary>
    /// Holds each shown flag once. HideUI ignores any flag not in this list.
    /// </summary>
    private static List<UIFlag> s_Showing = new List<UIFlag>();

    public static void ShowUISync(UIFlag showID)
    {
        ShowUISync(showID, null, UIFlag.none);
    }

    public static void ShowUISync(UIFlag showID, object exData)
    {
        ShowUISync(showID, exData, UIFlag.none);
    }

    /// <summary>
    /// A null or none hideID hides nothing; a window that does not load hides nothing either.
    /// </summary>
    public static void ShowUISync(UIFlag showID, object exData, UIFlag? hideID)
    {
        UIWnd wnd = LoadWnd(showID);
        if (wnd == null)
        {
            return;
        }
        // If hideID equals showID, the window is hidden, with OnHideWnd, and then shown again.
        if (hideID.HasValue && hideID.Value != UIFlag.none)
        {
            HideUI(hideID.Value);
        }
        wnd.gameObject.SetActive(true);
        // Showing a window that is already shown adds no second entry, but OnShowWnd still runs
        // again.
        if (!s_Showing.Contains(showID))
        {
            s_Showing.Add(showID);
        }
        wnd.OnShowWnd(new WndData { ExData = exData });
    }

    public static IEnumerator ShowUIAsync(UIFlag showID)
    {
        return ShowUIAsync(showID, null);
    }

    public static IEnumerator ShowUIAsync(UIFlag showID, object exData)
    {
        ShowUISync(showID, exData);
        yield break;
    }

    /// <summary>
    /// Opens the match window of the room's song mode for a stage.
    /// </summary>
    public static IEnumerator LoadMatch(byte[] stageInfo)
    {
        if (RoomData.m_SongMode == SongMode.Osu)
        {
            ShowUISync(UIFlag.ui_osu, stageInfo);
        }
        else
        {
            Debug.LogError("UIMgr LoadMatch, no match window for song mode " + RoomData.m_SongMode);
        }
        yield break;
    }

    /// <summary>
    /// Takes off what the windows put on the main player.
    /// </summary>
    public static IEnumerator RevertCloth()
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null)
        {
            // The body coroutine is stepped by hand and each yielded value is passed up, so it
            // runs as part of the caller's coroutine.
            IEnumerator itor = mainPlayer.RevertBodyAsync(mainPlayer.IsToShow);
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }

    public static IEnumerator SwitchUIAsync(UIFlag showID)
    {
        // A copy is iterated because HideUI removes entries from s_Showing.
        foreach (UIFlag flag in s_Showing.ToArray())
        {
            HideUI(flag);
        }
        ShowUISync(showID);
        yield break;
    }

    public static IEnumerator PrepareUIAsync(UIFlag uiFlag)
    {
        UIWnd wnd = LoadWnd(uiFlag);
        if (wnd != null && !s_Showing.Contains(uiFlag))
        {
            // The prefab copy comes out active, so a window that is not shown is switched off
            // here. A shown window is left as it is.
            wnd.gameObject.SetActive(false);
        }
        yield break;
    }

    public static void HideUI(UIFlag hideID)
    {
        UIWnd wnd;
        // The flag is removed before the lookup, so it leaves the shown list even when its window
        // is gone.
        if (!s_Showing.Remove(hideID) || !s_Windows.TryGetValue(hideID, out wnd) || wnd == null)
        {
            return;
        }
        wnd.OnHideWnd();
        wnd.gameObject.SetActive(false);
    }

    public static bool IsUIShowing(UIFlag uiFlag)
    {
        return s_Showing.Contains(uiFlag);
    }

    public static void DestoryAllUI()
    {
        foreach (UIFlag flag in s_Showing.ToArray())
        {
            HideUI(flag);
        }
        // Every cached window is destroyed, whether or not it was shown, so the next show loads a
        // new copy.
        foreach (UIWnd wnd in s_Windows.Values)
        {
            Object.Destroy(wnd.gameObject);
        }
        s_Windows.Clear();
    }

    public static IEnumerator DestoryAllUIAsync()
    {
        DestoryAllUI();
        yield break;
    }

    private static UIWnd LoadWnd(UIFlag uiFlag)
    {
        UIWnd wnd;
        if (s_Windows.TryGetValue(uiFlag, out wnd) && wnd != null)
        {
            return wnd;
        }
        // For example, UIFlag.ui_osu loads "UI/ui_osu".
        GameObject prefab = Resources.Load("UI/" + uiFlag) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("UIMgr, no prefab UI/" + uiFlag);
            return null;
        }
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.name = uiFlag.ToString();
        wnd = go.GetComponent<UIWnd>();
        if (wnd == null)
        {
            Debug.LogError("UIMgr, UI/" + uiFlag + " has no window script");
            // Nothing is cached, so every later call loads the prefab and logs the error again.
            Object.Destroy(go);
            return null;
        }
        wnd.UIID = uiFlag;
        s_Windows[uiFlag] = wnd;
        return wnd;
    }
}
