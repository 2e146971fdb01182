/*
 * A loading screen for the catwalk show, reached through static methods that act on the one live
 * instance set in Awake. Every static call does nothing when no instance exists. The instance
 * clears itself on destroy only if it is still the registered one.
 */
using UnityEngine;

/// <summary>
/// The screen that covers the catwalk show while a round loads.
/// </summary>
public class CatWalkSwitching_Control : UIWnd
{
    [SerializeField]
    private GameObject m_Screen;
    [SerializeField]
    private Animation m_SwitchAni;
    [SerializeField]
    private UILabel m_Progress;

    private static CatWalkSwitching_Control s_Instance;

    public static bool IsCatWalkSwitchingPlaying
    {
        get { return s_Instance != null && s_Instance.m_SwitchAni != null && s_Instance.m_SwitchAni.isPlaying; }
    }

    protected override void Awake()
    {
        base.Awake();
        s_Instance = this;
    }

    protected override void OnDestroy()
    {
        if (s_Instance == this)
        {
            s_Instance = null;
        }
        base.OnDestroy();
    }

    public static void ShowSwitching()
    {
        if (s_Instance != null)
        {
            s_Instance.m_Screen.SetActive(true);
            // Progress is reset to 0% before the animation starts, so a reused screen never shows
            // the last load's percent.
            SetSwitchingProgress(0);
            s_Instance.m_SwitchAni.Play();
        }
    }

    public static void HideSwitching()
    {
        if (s_Instance != null)
        {
            s_Instance.m_Screen.SetActive(false);
        }
    }

    public static void SetSwitchingProgress(int nPercent)
    {
        if (s_Instance != null)
        {
            s_Instance.m_Progress.text = nPercent + "%";
        }
    }
}
