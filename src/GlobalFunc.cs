using PrideLor.Client.Common;
using PrideLor.Client.Network;
using UnityEngine;

/// <summary>
/// Helpers shared by the windows.
/// </summary>
public static class GlobalFunc
{
    public static void SendUmengEventName(string eventName)
    {
        Debug.Log("Umeng event: " + eventName);
    }

    public static void GetOtherPlayerInfo(GameMsgBase msg)
    {
        Debug.Log("Role info: " + msg.m_MsgType);
    }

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
    /// The scale that shows the atlas's sprite at its size in pixels; one when either is missing.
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
