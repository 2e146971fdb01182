/*
 * Server reply that a wedding role was assigned, echoing the unsigned role id and the type byte.
 * CreateMsg returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_SetWeddingPlayerTypeSuc : GameMsgBase
    {
        public uint m_RoleId;
        public byte m_PlayerType;

        public GameMsg_S2C_SetWeddingPlayerTypeSuc()
            : base(GameMsgType.MSG_S2C_SetWeddingPlayerTypeSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The id is read before the type, matching the order the request writes them.
            m_RoleId = DataIn.GetUInt();
            m_PlayerType = DataIn.GetByte();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SetWeddingPlayerTypeSuc();
        }
    }
}
