// Stand-in for NGUI's UITexture: a widget that shows one texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;

    public void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            cachedTransform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1);
        }
    }
}
