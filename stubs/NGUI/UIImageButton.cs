// Stand-in for NGUI's UIImageButton: a sprite per state for its target; a disabled one takes no clicks.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    private bool m_IsEnabled = true;

    /// <summary>
    /// A disabled button ignores clicks: its click forwarder is switched off with it.
    /// </summary>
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
