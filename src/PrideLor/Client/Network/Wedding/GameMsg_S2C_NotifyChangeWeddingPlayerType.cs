/*
 * Server notice that a player's wedding role changed. Its body has the same layout as the set-type
 * success reply: an unsigned role id followed by a type byte.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_NotifyChangeWeddingPlayerType : GameMsgBase
    {
        public uint m_RoleId;
        public byte m_PlayerType;

        public GameMsg_S2C_NotifyChangeWeddingPlayerType()
            : base(GameMsgType.MSG_S2C_NotifyChangeWeddingPlayerType)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id is read before the type, in the same order the client request writes them.
            m_RoleId = DataIn.GetUInt();
            m_PlayerType = DataIn.GetByte();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyChangeWeddingPlayerType();
        }
    }
}
