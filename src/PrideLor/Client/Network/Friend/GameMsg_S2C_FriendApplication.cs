/*
 * Delivers an incoming friend application: the applicant's FriendMsgInfo record followed by one
 * bool, m_bInsertMsgBox.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_FriendApplication : GameMsgBase
    {
        public FriendMsgInfo m_FriendInfo = new FriendMsgInfo();
        public bool m_bInsertMsgBox;

        public GameMsg_S2C_FriendApplication()
            : base(GameMsgType.MSG_S2C_FriendApplication)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_FriendInfo.doDecode(DataIn);
            // Read after the record because it sits at the end of the payload.
            m_bInsertMsgBox = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FriendApplication();
        }
    }
}
