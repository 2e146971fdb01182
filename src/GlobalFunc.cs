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

    /// <summary>
    /// The scale that shows the atlas's sprite at its size in pixels; one when the atlas or sprite
    /// is not there.
    /// </summary>
    public static Vector3 SpriteScale(UIAtlas atlas, string spriteName)
    {
        UIAtlas.Sprite sprite = atlas != null ? atlas.GetSprite(spriteName) : null;
        if (sprite == null)
        {
            return Vector3.one;
        }
        return new Vector3(sprite.outer.width, sprite.outer.height, 1);
    }
}
