/*
 * Contracts that UI components implement. They cover choosing cloth effect items, supplying cloth
 * and seal item lists, handbook library clicks and drags, mail content buttons, shareable content,
 * and searching items by name or by attribute bytes. Each mail button comes from a factory that
 * declares a tag and a button type. Any state belongs to the implementations.
 */
using System.Collections.Generic;
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Network.Item;

public interface IClothEffectPickItemListener
{
    uint ChooseItem { get; }

    EClothEffectPickType PickType { get; }

    PrideLor.Client.Logic.Cloth.ClothEffectFilter Filter { get; }

    void OnChooseItem(uint itemType);

    GameObject PickItemPrefab { get; }
}

public interface IClothEffectSeed
{
    List<CItemBase> GetClothList();

    List<CItemBase> GetClothListByType(ItemCloth_Type type);

    List<CItemBase> GetSealList();

    bool CheckItem(CItemBase itemBase);
}

public interface IHandbookUI_LibraryHandler
{
    void OnClickItem(PrideLor.Client.Data.Handbook.CHandbookInfo handbookInfo);

    void OnDragItem();
}

public interface IMailContentBtn
{
    string Title { get; }

    string Content { get; }

    void Init(string content, string tagContent);

    void OnClick();
}

/// <summary>
/// A factory reports its Tag and BtnType before it builds anything, so a caller can pick the
/// matching factory first and then call CreateMailContentBtn.
/// </summary>
public interface IMailContentBtnFactory
{
    string Tag { get; }

    MailContentBtnType BtnType { get; }

    IMailContentBtn CreateMailContentBtn();
}

public interface IShareContent
{
    string GetContent();

    bool CanShare();
}

public interface IUISearchHandler
{
    void OnSearchName(string itemName);

    void OnSearchAttribute(byte typs, List<byte> attrList);
}
