using UnityEngine;

/// <summary>
/// The step-by-step guide shown over the windows; only one is up at a time.
/// </summary>
public class ProcGuideControl : MonoBehaviour
{
    private static ProcGuideControl s_Current = null;

    void Awake()
    {
        s_Current = this;
    }

    void OnDestroy()
    {
        if (s_Current == this)
        {
            s_Current = null;
        }
    }

    public static void HideGuide()
    {
        if (s_Current != null)
        {
            s_Current.gameObject.SetActive(false);
        }
    }
}
