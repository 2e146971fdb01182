/// <summary>
/// A label that shows a number.
/// </summary>
public class UINumLabel : UILabel
{
    public void SetNumValue(int nValue)
    {
        text = nValue.ToString();
    }
}
