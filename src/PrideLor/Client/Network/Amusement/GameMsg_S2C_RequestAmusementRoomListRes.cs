/*
 * Decodes one page of the amusement room list. doDecode reads the page and total as ushorts, then
 * a ushort count, then that many AmusementRoomBrief records. Each record decodes its own fields
 * from the same buffer.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestAmusementRoomListRes : GameMsgBase
    {
        public ushort m_nCurPage;
        public ushort m_nTotalCount;
        /// <summary>
        /// doDecode never clears this list, so decoding twice into one instance would append;
        /// CreateMsg returns a new instance each time.
        /// </summary>
        public List<AmusementRoomBrief> m_RoomInfoList = new List<AmusementRoomBrief>();

        public GameMsg_S2C_RequestAmusementRoomListRes()
            : base(GameMsgType.MSG_S2C_GetAmuseRoomListRes)
        {
        }

        /// <summary>
        /// Zero-based page, the hall's total room count, then this page's rooms.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nCurPage = DataIn.GetUShort();
            m_nTotalCount = DataIn.GetUShort();
            // The number of briefs on this page, from 0 to 65535. Zero leaves the list empty but
            // not null.
            ushort len = DataIn.GetUShort();
            for (int i = 0; i < len; ++i)
            {
                AmusementRoomBrief room = new AmusementRoomBrief();
                room.doDecode(DataIn);
                m_RoomInfoList.Add(room);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestAmusementRoomListRes();
        }
    }
}
