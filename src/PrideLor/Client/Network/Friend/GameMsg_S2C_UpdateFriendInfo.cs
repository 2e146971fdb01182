/*
 * Carries one updated friend record as a FriendMsgOnlineInfo. doDecode fills the instance created
 * with the message and always returns true.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_UpdateFriendInfo : GameMsgBase
    {
        public FriendMsgOnlineInfo m_FriendInfo = new FriendMsgOnlineInfo();

        public GameMsg_S2C_UpdateFriendInfo()
            : base(GameMsgType.MSG_S2C_UpdateFriendInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Refills the same object, so each decode overwrites the fields it had.
            m_FriendInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UpdateFriendInfo();
        }
    }
}
