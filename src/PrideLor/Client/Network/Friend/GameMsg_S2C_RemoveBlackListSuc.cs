/*
 * Reports a successful blacklist removal with one role id. doDecode reads a single uint into
 * m_nRoleId and always returns true.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_RemoveBlackListSuc : GameMsgBase
    {
        public uint m_nRoleId;

        public GameMsg_S2C_RemoveBlackListSuc()
            : base(GameMsgType.MSG_S2C_RemoveBlackListSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The uint is the whole payload.
            m_nRoleId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RemoveBlackListSuc();
        }
    }
}
