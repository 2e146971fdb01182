/*
 * Decodes the confirmation of a room info change: the new name, the new password, then a bool,
 * read in that order.
 */
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The host changed the room's name and password.
    /// </summary>
    public class GameMsg_S2C_ChangeAmusementRoomInfoSuc : GameMsgBase
    {
        public string m_NewName = string.Empty;
        public string m_NewPwd = string.Empty;
        /// <summary>
        /// This flag is read last and on its own; it is not derived from whether m_NewPwd is empty.
        /// </summary>
        public bool m_HasPwd;

        public GameMsg_S2C_ChangeAmusementRoomInfoSuc()
            : base(GameMsgType.MSG_S2C_ChangeAmuseRoomInfoSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_NewName = DataIn.GetPerfixString();
            m_NewPwd = DataIn.GetPerfixString();
            m_HasPwd = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChangeAmusementRoomInfoSuc();
        }
    }
}
