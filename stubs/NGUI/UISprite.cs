// Stand-in for NGUI's UISprite: holds its atlas and sprite name.
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
    public float fillAmount = 1f;

    /// <summary>
    /// Sizes the sprite to its pixels in the atlas; without the atlas or the sprite the size stays.
    /// </summary>
    public void MakePixelPerfect()
    {
        UIAtlas.Sprite sprite = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sprite != null)
        {
            cachedTransform.localScale = new UnityEngine.Vector3(sprite.outer.width, sprite.outer.height, 1);
        }
    }
}
