/*
 * Builds the client request to enter a group amusement room, naming the room by type and id; both
 * values are written as uints.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_C2S_GroupAmuse_TryEnterRoom : GameMsgBase
    {
        public uint m_nRoomType;
        public uint m_nRoomID;

        public GameMsg_C2S_GroupAmuse_TryEnterRoom()
            : base(GameMsgType.MSG_C2S_GroupAmuse_TryEnterRoom)
        {
        }

        /// <summary>
        /// Room type, then room id.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoomType);
            DataOut.PutUInt(m_nRoomID);
            return true;
        }
    }
}
