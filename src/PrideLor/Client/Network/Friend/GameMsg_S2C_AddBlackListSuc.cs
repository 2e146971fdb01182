/*
 * Reports a successful blacklist add with the blocked player's record. FriendMsgInfo decodes it
 * into the instance created with the message.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_AddBlackListSuc : GameMsgBase
    {
        public FriendMsgInfo m_FriendInfo = new FriendMsgInfo();

        public GameMsg_S2C_AddBlackListSuc()
            : base(GameMsgType.MSG_S2C_AddBlackListSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The payload is exactly one FriendMsgInfo record, with nothing after it.
            m_FriendInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AddBlackListSuc();
        }
    }
}
