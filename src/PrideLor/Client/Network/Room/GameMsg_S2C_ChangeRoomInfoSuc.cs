/*
 * Decodes the room's name and password as two prefixed strings, then a bool that tells whether a
 * password is set.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room's new name and password.
    /// </summary>
    public class GameMsg_S2C_ChangeRoomInfoSuc : GameMsgBase
    {
        public string m_strRoomName = string.Empty;
        public string m_strRoomPwd = string.Empty;
        public bool m_bHasPwd;

        public GameMsg_S2C_ChangeRoomInfoSuc()
            : base(GameMsgType.MSG_S2C_ChangeRoomInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strRoomName = DataIn.GetPerfixString();
            m_strRoomPwd = DataIn.GetPerfixString();
            // The flag comes after both strings, so it is read last and is kept apart from the
            // password text.
            m_bHasPwd = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeRoomInfoSuc();
        }
    }
}
