/*
 * Fills and shows the input box and keeps the caller's callback. OK hands the typed text to that
 * callback and leaves the box open, while Cancel only hides it.
 */
using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// A one-line input box; the caller closes it when the typed text is good.
/// </summary>
public class DanceGroupFairyInput : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelTitle;

    [SerializeField]
    private UILabel m_LabelContent;

    [SerializeField]
    private UIInput m_Input;

    private Callback<string> m_OnOK;

    public void ShowInput(string title, string content, string defaultText, Callback<string> onOK)
    {
        m_LabelTitle.text = title;
        m_LabelContent.text = content;
        m_Input.text = defaultText;
        m_OnOK = onOK;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A null callback makes OK do nothing, and the callback from the last ShowInput stays until
    /// the next call replaces it.
    /// </summary>
    private void OnClickOK()
    {
        if (m_OnOK != null)
        {
            m_OnOK(m_Input.text);
        }
    }

    private void OnClickCancel()
    {
        gameObject.SetActive(false);
    }
}
