// Stand-in for NGUI's UILabel: holds its text and font.
public class UILabel : UIWidget
{
    public string text = string.Empty;
    public UIFont font;
}
