// Stand-in for NGUI's UIImageButton: a button with a sprite per state for its target; holds whether it takes clicks.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    private bool m_IsEnabled = true;

    public bool isEnabled
    {
        get { return m_IsEnabled; }
        set { m_IsEnabled = value; }
    }
}
