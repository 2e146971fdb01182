/*
 * The item bag window. Each show resets arranging, storage moves and the chosen cloth, refreshes
 * the fitting, and rebuilds the cells from the held items; searches rebuild them from a filtered
 * list. Cell clicks try cloths on. A press held for LONG_PRESS_SECONDS without a drag puts the
 * window into arranging, where cells offer moving to storage and revoking it. Changes after a
 * build refresh the existing cells rather than rebuilding them.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Logic.Itembag;
using PrideLor.Client.Network.Item;
using UnityEngine;

/// <summary>
/// The item bag window: remembers which window opened it, holds the fitting shown on the player, and shows
/// the held items in cells, or those its search finds; a long press on a cell starts arranging, in which
/// items are moved to storage.
/// </summary>
public class ItemBagControl : UIWnd, IUISearchHandler
{
    private const float LONG_PRESS_SECONDS = 1.0f;
    // The search's kind of a cloth, by its slot (ItemCloth_Type).
    private static readonly ItemBagFilter[] s_ClothKinds = { ItemBagFilter.OTHER, ItemBagFilter.HAIR, ItemBagFilter.JACKET, ItemBagFilter.JACKET, ItemBagFilter.PANT, ItemBagFilter.SHOES };

    [SerializeField]
    private Camera m_MainCamera;
    [SerializeField]
    private Transform m_ItemGrid;
    [SerializeField]
    private ItemBag_Item m_ItemCell;
    [SerializeField]
    private SearchUI m_Search;

    /// <summary>
    /// The window to return to on back; none when the show data carries no UIFlag.
    /// </summary>
    private UIFlag m_FromWhere = UIFlag.none;
    private ItemBagFitting m_Fitting = new ItemBagFitting();
    private ItemBagGuide m_BagGuide = new ItemBagGuide();
    private List<ItemBag_Item> m_Cells = new List<ItemBag_Item>();
    private List<CItemBase> m_MovedToStorage = new List<CItemBase>();
    private bool m_bInArrange;
    private uint m_ClothEffectChoosedItem;
    /// <summary>
    /// Seconds the current press has lasted; -1 means no press is being timed.
    /// </summary>
    private float m_PressTime = -1f;

    public ItemBagFitting Fitting
    {
        get { return m_Fitting; }
    }

    public UIFlag FromWhere
    {
        get { return m_FromWhere; }
    }

    public UIFlag InitFromFlag
    {
        get { return m_FromWhere; }
    }

    public ItemBagGuide BagGuide
    {
        get { return m_BagGuide; }
    }

    public Camera MainCamera
    {
        get { return m_MainCamera; }
    }

    public bool InArrange
    {
        get { return m_bInArrange; }
    }

    // The last cloth clicked: its cell offers the cloth effect's replace and level-up.
    public uint ClothEffectChoosedItem
    {
        get { return m_ClothEffectChoosedItem; }
    }

    // The show outfit being set when opened from the runway-show outfit settings; 255 is a new one.
    public byte CatWalkClothSettingIndexID { get; set; }

    public override void OnShowWnd(WndData wndData)
    {
        m_FromWhere = wndData.ExData is UIFlag ? (UIFlag)wndData.ExData : UIFlag.none;
        StartCoroutine(m_Fitting.RefreshCloth());
        m_bInArrange = false;
        m_MovedToStorage.Clear();
        m_ClothEffectChoosedItem = 0;
        m_Search.gameObject.SetActive(false);
        m_Search.SetHandler(this);
        ShowItems(HeldItems);
    }

    public void OnSearchName(string itemName)
    {
        // Matching is a case-sensitive substring of the item name.
        ShowItems(HeldItems.FindAll(item => item.ItemInfo.m_strName.Contains(itemName)));
    }

    public void OnSearchAttribute(byte typs, List<byte> attrList)
    {
        // typs is taken as an ItemBagFilter; the held items of that kind are then narrowed by the
        // attribute list.
        ShowItems(ClothAttributeData.GetItemBagListByAttr(HeldItems.FindAll(item => KindOf(item) == (ItemBagFilter)typs), attrList));
    }

    private static ItemBagFilter KindOf(CItemBase item)
    {
        if (item.IsCloth())
        {
            return s_ClothKinds[item.ItemInfo.GetClothPos()];
        }
        // Non-cloth items are a badge, a wedding ring, or otherwise props, checked in that order.
        return item.ItemInfo.IsBadge() ? ItemBagFilter.BADGE : item.ItemInfo.IsWeddingRing() ? ItemBagFilter.WEDDINGRING : ItemBagFilter.PROPS;
    }

    private List<CItemBase> HeldItems
    {
        get
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            // Without a player or its items an empty list is used, so the bag shows no cells.
            return player != null && player.RoleItem != null ? player.RoleItem.m_ListItem : new List<CItemBase>();
        }
    }

    private void OnClickSearch()
    {
        m_Search.gameObject.SetActive(true);
    }

    private void OnClickBack()
    {
        // Returns to the window that opened the bag.
        UIMgr.ShowUISync(m_FromWhere, null, UIID);
    }

    private void Update()
    {
        if (m_PressTime >= 0f)
        {
            m_PressTime += Time.deltaTime;
            // The timer grows by each frame's time; once it reaches one second, arranging starts
            // and the timer stops, so one press starts arranging only once.
            if (m_PressTime >= LONG_PRESS_SECONDS)
            {
                m_PressTime = -1f;
                m_bInArrange = true;
                RefreshItems();
            }
        }
    }

    public bool CheckNew(CItemBase itemBase)
    {
        return itemBase.ItemInfo != null && ItemBagData.mItemBagNewItem.IsNew(itemBase.ItemInfo.m_nType);
    }

    public bool CanRevoke(CItemBase itemBase)
    {
        // Only items moved during this arranging can be revoked.
        return m_MovedToStorage.Contains(itemBase);
    }

    public void MoveItemToStorage(CItemBase itemBase, Transform from)
    {
        // Moving the same item twice keeps a single entry.
        if (!m_MovedToStorage.Contains(itemBase))
        {
            m_MovedToStorage.Add(itemBase);
        }
        RefreshItems();
    }

    public void OnCancelArrange(CItemBase itemBase)
    {
        m_MovedToStorage.Remove(itemBase);
    }

    public void OnClickItem(ItemBag_Item item)
    {
        CEquipItem equipItem = item.BagUnitItem as CEquipItem;
        if (equipItem != null && equipItem.IsCloth())
        {
            // Only cloths are tried on; clicks on other items do nothing.
            m_Fitting.TryOn(equipItem);
            m_ClothEffectChoosedItem = equipItem.ItemInfo.m_nType;
            RefreshItems();
        }
    }

    public void OnPressItem(bool pressed)
    {
        // A press while already arranging is not timed, and a release stops the timer.
        m_PressTime = pressed && !m_bInArrange ? 0f : -1f;
    }

    public void OnDrag()
    {
        // Dragging cancels the long press, so scrolling never starts arranging.
        m_PressTime = -1f;
    }

    private void ShowItems(List<CItemBase> items)
    {
        foreach (ItemBag_Item cell in m_Cells)
        {
            Destroy(cell.gameObject);
        }
        m_Cells.Clear();

        if (m_ItemCell == null)
        {
            return;
        }
        // The template cell is hidden and each copy made active, so the template itself never
        // shows.
        m_ItemCell.gameObject.SetActive(false);
        for (int i = 0; i < items.Count; ++i)
        {
            ItemBag_Item cell = (ItemBag_Item)Instantiate(m_ItemCell);
            cell.transform.parent = m_ItemGrid;
            cell.gameObject.SetActive(true);
            // Cells of the left column show their tips on the right, so the tips stay on screen.
            cell.InitBagItem(items[i], this, i, i % 2 == 0);
            m_Cells.Add(cell);
        }
    }

    private void RefreshItems()
    {
        // Refreshes cells in place, keeping their order and positions.
        foreach (ItemBag_Item cell in m_Cells)
        {
            cell.RefreshItemDetialInfo();
        }
    }
}
