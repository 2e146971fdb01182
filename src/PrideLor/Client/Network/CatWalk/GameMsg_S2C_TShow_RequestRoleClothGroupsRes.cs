/*
 * Decodes a player's cloth groups in a fixed order: result byte, role id, sex flag, a counted list
 * of groups, then a counted map from item id to effect. Each group decodes itself from the same
 * buffer, so the effect count is read only after every group has taken its bytes. Both collections
 * are cleared before they are refilled.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// A player's catwalk cloth groups, and the cloth effects on their items.
    /// </summary>
    public class GameMsg_S2C_TShow_RequestRoleClothGroupsRes : GameMsgBase
    {
        public ETShowRequestRoleClothGroupsRes m_eResult;
        public uint m_nRoleID;
        public bool m_isBoy;
        public List<TShowClothGroup> m_listClothGroups = new List<TShowClothGroup>();
        public Dictionary<uint, uint> m_dicClothEffect = new Dictionary<uint, uint>();

        public GameMsg_S2C_TShow_RequestRoleClothGroupsRes()
            : base(GameMsgType.MSG_S2C_TShow_RequestRoleClothGroupsRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_eResult = (ETShowRequestRoleClothGroupsRes)DataIn.GetByte();
            m_nRoleID = DataIn.GetUInt();
            m_isBoy = DataIn.GetBool();
            m_listClothGroups.Clear();
            ushort groupCount = DataIn.GetUShort();
            for (int i = 0; i < groupCount; ++i)
            {
                TShowClothGroup group = new TShowClothGroup();
                // The group reads its own id, score and clothes; if it consumes too few or too
                // many bytes, every later value here is misread.
                group.doDecode(DataIn);
                m_listClothGroups.Add(group);
            }
            m_dicClothEffect.Clear();
            ushort effectCount = DataIn.GetUShort();
            for (int i = 0; i < effectCount; ++i)
            {
                uint itemID = DataIn.GetUInt();
                // A repeated item id keeps only its last effect.
                m_dicClothEffect[itemID] = DataIn.GetUInt();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_RequestRoleClothGroupsRes();
        }
    }
}
