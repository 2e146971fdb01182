/*
 * Persistent modal prompt with either a Yes button group or Yes/No buttons. Static Show methods
 * forward to the one instance set in Awake and do nothing without it. Each show runs HandleTipsCB
 * first to clear callbacks and hide all buttons and texts, then enables the needed parts, stores
 * callbacks and shows m_HideObject. Click handlers copy their callback, reset and hide the box,
 * and only then call it, so a callback can open a new box without it being wiped.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;

/// <summary>
/// Game exit control.
/// </summary>
public class GameExitControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_YesBtns;

    [SerializeField]
    private GameObject m_YesNoBtns;

    [SerializeField]
    private UILabel m_TipsLabel;

    [SerializeField]
    private GameObject m_txtNeedUpdate;
    [SerializeField]
    private GameObject m_txtNeedDownLoad;

    [SerializeField]
    private GameObject m_HideObject;

    public Callback m_YesCB;
    public Callback m_NoCB;
    public Callback m_CancelCB;

    void Awake()
    {
        m_Instance = this;
        DontDestroyOnLoad(gameObject);
        PCommonLogic.ClearUnusedView();
    }

    void Start()
    {
        GlobalFunc.SetFont(gameObject);
        // The box starts hidden until a Show call enables it.
        m_HideObject.SetActive(false);
    }

    void OnDestroy()
    {
        m_Instance = null;
    }

    // Static method
    /// <summary>
    /// Shows the yes no box.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="yesCallback">Yes callback.</param>
    /// <param name="noCallback">No callback.</param>
    public static void ShowYesNoBox(GameExitBoxType type, Callback yesCallback, Callback noCallback)
    {
        if (m_Instance != null)
        {
            m_Instance.ShowYNBox(type, yesCallback, noCallback);
        }
    }

    private void ShowYNBox(GameExitBoxType type, Callback yesCallback, Callback noCallback)
    {
        HandleTipsCB();
        m_YesNoBtns.SetActive(true);
        // Default shows the label with whatever text it last had. Other types show their fixed
        // text, and m_YesBtns stays hidden.
        switch (type)
        {
            case GameExitBoxType.Default:
                m_TipsLabel.gameObject.SetActive(true);
                break;
            case GameExitBoxType.NetDownLoad:
                m_txtNeedDownLoad.SetActive(true);
                break;
            case GameExitBoxType.NetUpdate:
                m_txtNeedUpdate.SetActive(true);
                break;
        }

        m_YesCB = yesCallback;
        m_NoCB = noCallback;

        m_HideObject.SetActive(true);

    }

    /// <summary>
    /// Unlike the type-based overload, this one sets the label text itself.
    /// </summary>
    public static void ShowYesNoBox(string strTip, Callback yesCallback, Callback noCallback)
    {
        if (m_Instance != null)
        {
            m_Instance.HandleTipsCB();
            m_Instance.m_HideObject.SetActive(true);
            m_Instance.m_YesNoBtns.SetActive(true);
            m_Instance.m_YesBtns.SetActive(false);
            m_Instance.m_TipsLabel.text = strTip;
            m_Instance.m_TipsLabel.gameObject.SetActive(true);
            m_Instance.m_YesCB = yesCallback;
            m_Instance.m_NoCB = noCallback;
        }
    }

    public static void ShowYesBox(string strTip, Callback yesCallback)
    {
        if (m_Instance != null)
        {
            m_Instance.HandleTipsCB();
            m_Instance.m_HideObject.SetActive(true);
            m_Instance.m_YesBtns.SetActive(true);
            m_Instance.m_YesNoBtns.SetActive(false);
            m_Instance.m_TipsLabel.text = strTip;
            m_Instance.m_TipsLabel.gameObject.SetActive(true);
            m_Instance.m_YesCB = yesCallback;
            // Cancel reuses the yes callback, so dismissing the box acts as a confirm.
            m_Instance.m_CancelCB = yesCallback;
        }
    }

    /// <summary>
    /// Shows the yes box.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="yesCallback">Yes callback.</param>
    public static void ShowYesBox(GameExitBoxType type, Callback yesCallback)
    {
        if (m_Instance != null)
        {
            m_Instance.ShowYBox(type, yesCallback);
        }
    }

    public void ShowYBox(GameExitBoxType type, Callback yesCallback)
    {
        HandleTipsCB();

        m_YesBtns.SetActive(true);

        switch (type)
        {
            case GameExitBoxType.Default:
                m_TipsLabel.gameObject.SetActive(true);
                break;
            case GameExitBoxType.NetDownLoad:
                m_txtNeedDownLoad.SetActive(true);
                break;
            case GameExitBoxType.NetUpdate:
                m_txtNeedUpdate.SetActive(true);
                break;
        }

        m_YesCB = yesCallback;
        // As with the string overload, cancel runs the same callback as Yes.
        m_CancelCB = yesCallback;

        m_HideObject.SetActive(true);
    }

    private void OnCancelClickEvent()
    {
        // The callback is captured before HandleTipsCB clears the fields.
        Callback tmpYesCB = m_CancelCB;
        HandleTipsCB();
        m_HideObject.SetActive(false);

        if (tmpYesCB != null)
        {
            tmpYesCB();
        }
    }

    private void OnYesClickEvent()
    {
        Callback tmpYesCB = m_YesCB;
        HandleTipsCB();
        m_HideObject.SetActive(false);

        if (tmpYesCB != null)
        {
            tmpYesCB();
        }
    }

    /// <summary>
    /// Behaves the same as OnYesClickEvent and runs m_YesCB.
    /// </summary>
    private void OnSureClickEvent()
    {
        Callback tmpYesCB = m_YesCB;
        HandleTipsCB();
        m_HideObject.SetActive(false);

        if (tmpYesCB != null)
        {
            tmpYesCB();
        }
    }

    private void OnNoClickEvent()
    {
        Callback tmpNoCB = m_NoCB;
        HandleTipsCB();
        m_HideObject.SetActive(false);

        if (tmpNoCB != null)
        {
            tmpNoCB();
        }
    }

    /// <summary>
    /// This does not hide m_HideObject. Show methods re-enable it, and click handlers hide it
    /// themselves.
    /// </summary>
    private void HandleTipsCB()
    {
        m_YesCB = null;
        m_NoCB = null;
        m_CancelCB = null;

        m_YesNoBtns.SetActive(false);
        m_YesBtns.SetActive(false);
        m_TipsLabel.gameObject.SetActive(false);
        m_txtNeedUpdate.SetActive(false);
        m_txtNeedDownLoad.SetActive(false);
    }

    private static GameExitControl m_Instance = null;
}
