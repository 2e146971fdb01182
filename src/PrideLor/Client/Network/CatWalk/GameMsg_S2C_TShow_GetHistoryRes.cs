/*
 * Decodes a page of show history: the page and total as uints, then a ushort count of entries.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// One page of the player's past show results, three to a page.
    /// </summary>
    public class GameMsg_S2C_TShow_GetHistoryRes : GameMsgBase
    {
        public uint m_nCurPage;
        public uint m_nTotalCount;
        public List<CatWalkHistoryInfo> m_listHistorys = new List<CatWalkHistoryInfo>();

        public GameMsg_S2C_TShow_GetHistoryRes()
            : base(GameMsgType.MSG_S2C_TShow_GetHistoryRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurPage = DataIn.GetUInt();
            m_nTotalCount = DataIn.GetUInt();
            // Cleared first, then one new CatWalkHistoryInfo is added per counted entry. After
            // decoding, the list length equals the count just read; for example, a count of 3
            // gives three entries.
            m_listHistorys.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                m_listHistorys.Add(new CatWalkHistoryInfo());
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_GetHistoryRes();
        }
    }
}
