using System.Collections.Generic;
using PrideLor.Client.Common;

/// <summary>
/// The mall's cart: goods put in it from another window open the mall on them.
/// </summary>
public class CartControl
{
    public enum CartType
    {
        ItemBag,
    }

    public static void CallMallCart(CartType type, List<uint> itemTypes)
    {
        UIMgr.ShowUISync(UIFlag.ui_mall, itemTypes);
    }
}
