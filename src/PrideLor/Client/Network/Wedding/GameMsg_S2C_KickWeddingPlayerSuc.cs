/*
 * Server reply that a kick succeeded, carrying the removed player's unsigned role id. CreateMsg
 * returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_KickWeddingPlayerSuc : GameMsgBase
    {
        public uint m_RoleId;

        public GameMsg_S2C_KickWeddingPlayerSuc()
            : base(GameMsgType.MSG_S2C_KickWeddingPlayerSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_KickWeddingPlayerSuc();
        }
    }
}
