namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_C2S_TryEnterAmusementRoom : GameMsgBase
    {
        public uint m_RoomId;

        public GameMsg_C2S_TryEnterAmusementRoom()
            : base(GameMsgType.MSG_C2S_TryEnterAmuseRoom)
        {
        }

        /// <summary>
        /// A locked room answers with a password request.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoomId);
            return true;
        }
    }
}
