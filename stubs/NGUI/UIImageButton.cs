// Stand-in for NGUI's UIImageButton: a sprite button that can be turned off.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    private bool m_bEnabled = true;

    /// <summary>
    /// A disabled button ignores clicks: its click forwarder is switched off with it.
    /// </summary>
    public bool isEnabled
    {
        get { return m_bEnabled; }
        set
        {
            m_bEnabled = value;
            UIButtonMessage message = GetComponent<UIButtonMessage>();
            if (message != null)
            {
                message.enabled = value;
            }
        }
    }
}
