/*
 * Carries one role id for the has-been-removed-as-friend notice. doDecode reads a single uint into
 * m_nRoleId and always returns true.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_HasBeenRemovedFriend : GameMsgBase
    {
        public uint m_nRoleId;

        public GameMsg_S2C_HasBeenRemovedFriend()
            : base(GameMsgType.MSG_S2C_HasBeenRemovedFriend)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Nothing else is read.
            m_nRoleId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_HasBeenRemovedFriend();
        }
    }
}
