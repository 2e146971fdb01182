/*
 * Decodes the player's items as a ushort count of records. For each record it reads the item type,
 * builds an equip or a plain item, then fills column, index, count and m_nMatune.
 */
using System.Collections.Generic;
using PrideLor.Client.Data.StaticData;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// The player's items: each with its type, bag column and slot, count, seconds left and, for a cloth, its effect.
    /// </summary>
    public class GameMsg_S2C_RefreshItem : GameMsgBase
    {
        public List<CItemBase> m_ListItem = new List<CItemBase>();

        public GameMsg_S2C_RefreshItem()
            : base(GameMsgType.MSG_S2C_RefreshItem)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ListItem = new List<CItemBase>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                uint itemType = DataIn.GetUInt();
                // Looks the type up through ItemDataMgr. When CreateEquip returns null, the ??
                // falls back to CItemBase.CreateItem for the same type.
                CEquipItem cloth = CEquipItem.CreateEquip(ItemDataMgr.GetByID(itemType));
                CItemBase item = cloth ?? CItemBase.CreateItem(itemType);
                item.m_nColumn = DataIn.GetByte();
                item.m_nIndex = DataIn.GetUShort();
                item.m_nCount = DataIn.GetUShort();
                item.m_nMatune = DataIn.GetInt();
                // Only an equip record carries the trailing effect uint, so whether it is read
                // depends on the client's own item data. If that data disagrees with the server,
                // every later record is misread.
                if (cloth != null)
                {
                    cloth.m_EffectId = DataIn.GetUInt();
                }
                m_ListItem.Add(item);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshItem();
        }
    }
}
