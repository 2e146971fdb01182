using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Data.Tips;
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

    /// <summary>
    /// The question before paying items and money: each item's name and count, then the money.
    /// </summary>
    public static string GetExchangeTips(List<RewardItemElem> items, uint moneyNum, byte moneyType)
    {
        List<string> costs = new List<string>();
        foreach (RewardItemElem elem in items)
        {
            CItemInfo info = ItemDataMgr.GetByID(elem.m_nItemID);
            costs.Add((info != null ? info.m_strName : elem.m_nItemID.ToString()) + " x" + elem.m_nCount);
        }
        if (moneyNum > 0)
        {
            costs.Add(moneyNum + " " + SystemTips.GetTipsContent("Money_" + (Money_Type)moneyType));
        }
        return SystemTips.GetTipsContent("Exchange_Cost", string.Join(", ", costs.ToArray()));
    }
}
