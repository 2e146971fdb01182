/*
 * Shows or hides the on-screen tips box from TipsBoxMgr's queue. Refresh creates one persistent
 * window from its prefab on first use, shows the box only while s_Boxes holds entries, and fills
 * it from the first entry. The Yes and No buttons only pass the answer to TipsBoxMgr.Answer, and
 * this class never redraws by itself: the box changes only when Refresh runs again.
 */
using PrideLor.Client.Logic.Tips;
using UnityEngine;

/// <summary>
/// The tips box on the screen: it shows the oldest box TipsBoxMgr holds, and its buttons answer it.
/// </summary>
public class TipsBoxWnd : UIWnd
{
    [SerializeField]
    private GameObject m_Box;
    [SerializeField]
    private UILabel m_Content;
    [SerializeField]
    private UILabel m_YesLabel;
    [SerializeField]
    private GameObject m_NoBtn;
    [SerializeField]
    private string m_strOKText;

    /// <summary>
    /// The single window, created by the first Refresh that finds the prefab and kept across scene
    /// loads.
    /// </summary>
    private static TipsBoxWnd s_Instance;

    public static void Refresh()
    {
        if (s_Instance == null)
        {
            GameObject prefab = Resources.Load("UI/TipsBoxWnd") as GameObject;
            if (prefab == null)
            {
                // With no prefab the instance stays null, so the next Refresh tries to load it
                // again.
                return;
            }
            s_Instance = ((GameObject)Instantiate(prefab)).GetComponent<TipsBoxWnd>();
            s_Instance.name = "TipsBox";
            DontDestroyOnLoad(s_Instance.gameObject);
            GlobalFunc.SetFont(s_Instance.gameObject);
        }
        bool shown = TipsBoxMgr.s_Boxes.Count != 0;
        s_Instance.m_Box.SetActive(shown);
        if (shown)
        {
            TipsBoxMgr.TipsBoxInfo box = TipsBoxMgr.s_Boxes[0];
            s_Instance.m_Content.text = box.m_strContent;
            // A null or empty yes text falls back to the OK text set in the inspector.
            s_Instance.m_YesLabel.text = string.IsNullOrEmpty(box.m_strYesText) ? s_Instance.m_strOKText : box.m_strYesText;
            s_Instance.m_NoBtn.SetActive(box.m_bYesNo);
        }
    }

    private void OnClickYes()
    {
        TipsBoxMgr.Answer(true);
    }

    private void OnClickNo()
    {
        TipsBoxMgr.Answer(false);
    }
}
