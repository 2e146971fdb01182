namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestAmusementRoomList : GameMsgBase
    {
        public ushort m_RequestPage;

        public GameMsg_C2S_RequestAmusementRoomList()
            : base(GameMsgType.MSG_C2S_GetAmuseRoomList)
        {
        }

        /// <summary>
        /// The zero-based page only; the server decides the page size.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_RequestPage);
            return true;
        }
    }
}
