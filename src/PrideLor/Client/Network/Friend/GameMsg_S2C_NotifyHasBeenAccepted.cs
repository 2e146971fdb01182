/*
 * Carries one FriendMsgInfo record under MSG_S2C_NotityHasBeenAccepted. doDecode fills the record
 * created with the message and always returns true.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_NotifyHasBeenAccepted : GameMsgBase
    {
        public FriendMsgInfo m_FriendInfo = new FriendMsgInfo();

        public GameMsg_S2C_NotifyHasBeenAccepted()
            : base(GameMsgType.MSG_S2C_NotityHasBeenAccepted)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // This is the same layout as the accept-success message.
            m_FriendInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NotifyHasBeenAccepted();
        }
    }
}
