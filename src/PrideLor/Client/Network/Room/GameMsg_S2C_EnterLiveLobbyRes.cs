/*
 * Decodes two uint lists in turn, the boys' default clothes and then the girls', each sent as a
 * ushort count followed by that many uints.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The live lobby's default clothes for boys and girls, as item types.
    /// </summary>
    public class GameMsg_S2C_EnterLiveLobbyRes : GameMsgBase
    {
        public List<uint> m_MaleDefaultCloth = new List<uint>();
        public List<uint> m_FemaleDefaultCloth = new List<uint>();

        public GameMsg_S2C_EnterLiveLobbyRes()
            : base(GameMsgType.MSG_S2C_EnterLiveLobbyRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Each list is cleared just before its own count is read, so a reused instance keeps
            // no old items.
            m_MaleDefaultCloth.Clear();
            ushort maleDefaultClothCount = DataIn.GetUShort();
            for (int i = 0; i < maleDefaultClothCount; ++i)
            {
                m_MaleDefaultCloth.Add(DataIn.GetUInt());
            }
            m_FemaleDefaultCloth.Clear();
            // The second count is read only after every boys' item: for example, count 2, items 10
            // and 11, then count 1 and item 20 give [10,11] for the boys and [20] for the girls.
            ushort femaleDefaultClothCount = DataIn.GetUShort();
            for (int i = 0; i < femaleDefaultClothCount; ++i)
            {
                m_FemaleDefaultCloth.Add(DataIn.GetUInt());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterLiveLobbyRes();
        }
    }
}
