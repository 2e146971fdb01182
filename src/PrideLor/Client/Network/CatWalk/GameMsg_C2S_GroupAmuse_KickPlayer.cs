namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Kicks a player out of the catwalk amusement room.
    /// </summary>
    public class GameMsg_C2S_GroupAmuse_KickPlayer : GameMsgBase
    {
        public uint m_nPlayerID;

        public GameMsg_C2S_GroupAmuse_KickPlayer()
            : base(GameMsgType.MSG_C2S_GroupAmuse_KickPlayer)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nPlayerID);
            return true;
        }
    }
}
