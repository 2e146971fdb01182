// Stand-in for NGUI's UITexture: a widget that shows one texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
