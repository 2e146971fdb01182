namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for a page of fairy land rooms: page index and rooms per page.
    /// </summary>
    public class GameMsg_C2S_GetFairyLandRoomList : GameMsgBase
    {
        public ushort m_nPage;
        public ushort m_nCount;

        public GameMsg_C2S_GetFairyLandRoomList()
            : base(GameMsgType.MSG_C2S_GetFairyLandRoomList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nPage);
            DataOut.PutUShort(m_nCount);

            return true;
        }
    }
}
