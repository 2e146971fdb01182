// Stand-in for NGUI's UILabel: holds its text, font and how the text is printed.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Outline,
        DupOutline,
    }

    public string text = string.Empty;
    public UIFont font;
    public int lineWidth = 0;
    public bool supportEncoding = true;
    public UIFont.SymbolStyle symbolStyle = UIFont.SymbolStyle.Uncolored;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
}
