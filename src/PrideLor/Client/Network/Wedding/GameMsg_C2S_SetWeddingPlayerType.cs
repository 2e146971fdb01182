/*
 * Client request that assigns a wedding role to a player. It sends the role id and then the role
 * type byte.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_C2S_SetWeddingPlayerType : GameMsgBase
    {
        public uint m_RoleId;
        public byte m_PlayerType;

        public GameMsg_C2S_SetWeddingPlayerType()
            : base(GameMsgType.MSG_C2S_SetWeddingPlayerType)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The id is written before the type; swapping these two calls changes the byte layout.
            DataOut.PutUInt(m_RoleId);
            DataOut.PutByte(m_PlayerType);

            return true;
        }
    }
}
