/*
 * Server notice that a player left the wedding room; the body is the leaver's unsigned role id.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_QuitWeddingPlayer : GameMsgBase
    {
        public uint m_QuitPlayerId;

        public GameMsg_S2C_QuitWeddingPlayer()
            : base(GameMsgType.MSG_S2C_QuitWeddingPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // One unsigned int is the whole body of this message.
            m_QuitPlayerId = DataIn.GetUInt();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitWeddingPlayer();
        }
    }
}
