namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The answer to an invite into an amusement room.
    /// </summary>
    public class GameMsg_C2S_AmusementInviteResponse : GameMsgBase
    {
        public bool m_bAccept;
        public uint m_nRoomID;

        public GameMsg_C2S_AmusementInviteResponse()
            : base(GameMsgType.MSG_C2S_AmusementInviteResponse)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_bAccept);
            DataOut.PutUInt(m_nRoomID);
            return true;
        }
    }
}
