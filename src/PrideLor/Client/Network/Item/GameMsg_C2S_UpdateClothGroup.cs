/*
 * Sends the group index byte, a ushort piece count, then each ClothGroupItemInfo in list order
 * through its doEncode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Saves the clothes worn now into a cloth group.
    /// </summary>
    public class GameMsg_C2S_UpdateClothGroup : GameMsgBase
    {
        public byte m_nUpdateGroup;
        public List<ClothGroupItemInfo> m_listClothItem = new List<ClothGroupItemInfo>();

        public GameMsg_C2S_UpdateClothGroup()
            : base(GameMsgType.MSG_C2S_UpdateClothGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nUpdateGroup);
            // The cast keeps the low 16 bits, so the count matches the pieces written only up to
            // 65535. An empty list writes a count of 0 and nothing more.
            DataOut.PutUShort((ushort)m_listClothItem.Count);
            foreach (ClothGroupItemInfo cloth in m_listClothItem)
            {
                cloth.doEncode(DataOut);
            }
            return true;
        }
    }
}
