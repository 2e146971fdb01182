/*
 * Confirms a sent friend application under MSG_S2C_FriendApplicationSuc and carries one name
 * string. doDecode stores it in m_strName.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_S2C_SendFriendApplySuc : GameMsgBase
    {
        public string m_strName = string.Empty;

        public GameMsg_S2C_SendFriendApplySuc()
            : base(GameMsgType.MSG_S2C_FriendApplicationSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Nothing follows the name.
            m_strName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SendFriendApplySuc();
        }
    }
}
