/*
 * Client request to kick a player from the wedding room; the body is one unsigned role id.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_C2S_KickWeddingPlayer : GameMsgBase
    {
        public uint m_RoleId;

        public GameMsg_C2S_KickWeddingPlayer()
            : base(GameMsgType.MSG_C2S_KickWeddingPlayer)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);

            // Reports success unconditionally; the id is not checked.
            return true;
        }
    }
}
