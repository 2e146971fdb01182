namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks to enter a fairy land room by its id.
    /// </summary>
    public class GameMsg_C2S_EnterFairyLandRoom : GameMsgBase
    {
        public uint m_nRoomId;

        public GameMsg_C2S_EnterFairyLandRoom()
            : base(GameMsgType.MSG_C2S_EnterFairyLandRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoomId);

            return true;
        }
    }
}
