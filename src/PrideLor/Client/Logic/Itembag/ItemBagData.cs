namespace PrideLor.Client.Logic.Itembag
{
    public static class ItemBagData
    {
        public static ItemBagNewItem mItemBagNewItem = new ItemBagNewItem();
    }
}
