using PrideLor.Client.Common;
using UnityEngine;

/// <summary>
/// Helpers shared by the windows.
/// </summary>
public static class GlobalFunc
{
    /// <summary>
    /// Gives every label under the object the game's font.
    /// </summary>
    public static void SetFont(GameObject go)
    {
        foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
        {
            label.font = GlobalValue.s_UIFont;
        }
    }
}
