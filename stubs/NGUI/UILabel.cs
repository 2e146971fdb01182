// Stand-in for NGUI's UILabel: holds its text.
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
