using PrideLor.Client.Common;
using PrideLor.Client.Logic;

/// <summary>
/// Measures for chat text: runs of spaces that keep room in a line for an icon drawn over it.
/// </summary>
public static class ChatUI_Util
{
    /// <summary>
    /// The spaces that keep room for a motion icon, one font size wide.
    /// </summary>
    public static string MotionStr
    {
        get
        {
            string fill = string.Empty;
            float width = 0f;
            CalcNeedFillString(24f, ref fill, ref width);
            return fill;
        }
    }

    public static float MotionStrWidth
    {
        get
        {
            string fill = string.Empty;
            float width = 0f;
            CalcNeedFillString(24f, ref fill, ref width);
            return width;
        }
    }

    /// <summary>
    /// The fewest spaces whose printed width covers the given width (pixels at font size 24), and that width in font units.
    /// </summary>
    public static void CalcNeedFillString(float needWidth, ref string fillString, ref float fillWidth)
    {
        float spaceWidth = GlobalValue.s_UIFont.CalculatePrintedSize(" ", false, UIFont.SymbolStyle.Uncolored).x;
        int count = (int)System.Math.Ceiling(needWidth / 24f / spaceWidth);
        fillString = new string(' ', count);
        fillWidth = count * spaceWidth;
    }

    /// <summary>
    /// Whether the main player holds an item of the type.
    /// </summary>
    public static bool ItemExistChecking(uint nItemType)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        return mainPlayer != null && mainPlayer.RoleItem != null && mainPlayer.RoleItem.GetItemByType(nItemType) != null;
    }
}
