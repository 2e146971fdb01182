// Stand-in for NGUI's UIImageButton: a sprite per state for its target; a disabled one takes no clicks, as a UIButton.
using UnityEngine;

public class UIImageButton : UIButton
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
}
