// Stand-in for NGUI's UISprite: holds its atlas and sprite name.
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
    public float fillAmount = 1f;
}
