namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The host kicks a guest out of the amusement room.
    /// </summary>
    public class GameMsg_C2S_KickAmusementPlayer : GameMsgBase
    {
        public uint m_RoleId;

        public GameMsg_C2S_KickAmusementPlayer()
            : base(GameMsgType.MSG_C2S_KickAmusementPlayer)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            return true;
        }
    }
}
