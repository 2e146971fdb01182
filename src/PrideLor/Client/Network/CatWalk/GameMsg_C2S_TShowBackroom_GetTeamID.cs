namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for the catwalk team of the room.
    /// </summary>
    public class GameMsg_C2S_TShowBackroom_GetTeamID : GameMsgBase
    {
        public uint m_nRoomID;

        public GameMsg_C2S_TShowBackroom_GetTeamID()
            : base(GameMsgType.MSG_C2S_TShowBackroom_GetTeamID)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nRoomID);
            return true;
        }
    }
}
