// Stand-in for NGUI's UIFont: each character prints one unit wide and each line one unit high.
using System.Text.RegularExpressions;
using UnityEngine;

public class UIFont : MonoBehaviour
{
    public enum SymbolStyle
    {
        Uncolored,
    }

    /// <summary>
    /// With encoding on, colour codes ([rrggbb], [-]) are not printed.
    /// </summary>
    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
    {
        if (string.IsNullOrEmpty(text))
        {
            return Vector2.zero;
        }
        if (encoding)
        {
            text = Regex.Replace(text, @"\[([0-9a-fA-F]{6}|-)\]", string.Empty);
        }
        string[] lines = text.Split('\n');
        int width = 0;
        foreach (string line in lines)
        {
            width = Mathf.Max(width, line.Length);
        }
        return new Vector2(width, lines.Length);
    }

    public static void ClearDynamicFontImmediate()
    {
    }
}
