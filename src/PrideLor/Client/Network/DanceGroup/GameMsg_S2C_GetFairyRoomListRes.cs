/*
 * Decodes one page of the fairy land room list: the current page, the total room count, then the
 * rooms on this page. Each room is built field by field as an id, a name read with
 * GetPerfixString, and a player count byte.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A page of fairy land rooms: the page, the number of rooms in all, then the rooms (id, name, players).
    /// </summary>
    public class GameMsg_S2C_GetFairyRoomListRes : GameMsgBase
    {
        public ushort m_nCurPage;
        public ushort m_nRoomNum;
        public List<FairyRoomInfo> m_RoomInfoList = new List<FairyRoomInfo>();

        public GameMsg_S2C_GetFairyRoomListRes()
            : base(GameMsgType.MSG_S2C_GetFairyLandRoomListResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurPage = DataIn.GetUShort();
            // m_nRoomNum is the total across all pages, while the count read next covers only the
            // rooms on this page. The two can differ, for example a total of 23 with 8 rooms
            // listed here.
            m_nRoomNum = DataIn.GetUShort();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                FairyRoomInfo info = new FairyRoomInfo();
                info.m_nRoomId = DataIn.GetUInt();
                info.m_strName = DataIn.GetPerfixString();
                info.m_nPlayerCount = DataIn.GetByte();
                m_RoomInfoList.Add(info);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetFairyRoomListRes();
        }
    }
}
