/*
 * Persistent yes/no prompt for downloads. The static ShowYesNoTipsBox forwards to the instance
 * registered in Start, which picks the update or download text, stores both callbacks and shows
 * the box by enabling its camera object. Each click hides the box, then runs the matching
 * callback.
 */
using UnityEngine;
using PrideLor.Client.Common;

public class DownLoadTipsBoxControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ShowCamera;
    [SerializeField]
    private GameObject m_txtNeedUpdate;
    [SerializeField]
    private GameObject m_txtNeedDownLoad;

    private Callback m_YesCallback;
    private Callback m_NoCallback;

    void Start()
    {
        // Until Start has run, ShowYesNoTipsBox does nothing.
        s_TipsBoxControl = this;
        DontDestroyOnLoad(gameObject);
        GlobalFunc.SetFont(gameObject);
        m_ShowCamera.SetActive(false);
    }

    void OnDestroy()
    {
        s_TipsBoxControl = null;
    }

    public static void ShowYesNoTipsBox(DownLoadTipsBoxType dlbt, Callback yesCallback, Callback noCallback)
    {
        if (s_TipsBoxControl != null)
        {
            s_TipsBoxControl.ShowYesNoBox(dlbt, yesCallback, noCallback);
        }
    }

    private void ShowYesNoBox(DownLoadTipsBoxType dlbt, Callback yesCallback, Callback noCallback)
    {
        // Any other box type hides both texts but still shows the box.
        bool isShowUpdate = dlbt == DownLoadTipsBoxType.Update;
        m_txtNeedUpdate.gameObject.SetActive(isShowUpdate);

        bool isShowDownLoad = dlbt == DownLoadTipsBoxType.DownLoad;
        m_txtNeedDownLoad.gameObject.SetActive(isShowDownLoad);

        m_YesCallback = yesCallback;
        m_NoCallback = noCallback;

        EnableTipsBox(true);
    }

    private void EnableTipsBox(bool isEnable)
    {
        m_ShowCamera.SetActive(isEnable);
    }

    void OnClickYes()
    {
        // The box is hidden before the callback runs, so a callback that opens a new box leaves it
        // visible.
        EnableTipsBox(false);
        if (m_YesCallback != null)
        {
            m_YesCallback();
        }
    }

    void OnClickNo()
    {
        EnableTipsBox(false);
        if (m_NoCallback != null)
        {
            m_NoCallback();
        }
    }

    static DownLoadTipsBoxControl s_TipsBoxControl = null;
}
