// Stand-in for NGUI's UIButton: a disabled button takes no clicks.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    private bool m_IsEnabled = true;

    public bool isEnabled
    {
        get { return m_IsEnabled; }
        set
        {
            m_IsEnabled = value;
            UIButtonMessage message = GetComponent<UIButtonMessage>();
            if (message != null)
            {
                message.enabled = value;
            }
        }
    }
}
