/*
 * Decodes the cloth groups: the current group byte, then a ushort count and that many
 * ClothGroupInfo entries. Each entry is read by its own doDecode.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// The player's cloth groups and the one worn now.
    /// </summary>
    public class GameMsg_S2C_GetClothGroups : GameMsgBase
    {
        public byte m_nCurGroup;
        public List<ClothGroupInfo> m_listClothGroup = new List<ClothGroupInfo>();

        public GameMsg_S2C_GetClothGroups()
            : base(GameMsgType.MSG_S2C_GetClothGroups)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurGroup = DataIn.GetByte();
            // A new list replaces the old one instead of clearing it. Any code still holding the
            // previous list keeps its old contents.
            m_listClothGroup = new List<ClothGroupInfo>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ClothGroupInfo group = new ClothGroupInfo();
                group.doDecode(DataIn);
                m_listClothGroup.Add(group);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetClothGroups();
        }
    }
}
