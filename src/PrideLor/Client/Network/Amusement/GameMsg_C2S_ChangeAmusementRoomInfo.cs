/*
 * Sends the room's new name and password as two strings, name first; this order is part of the
 * wire layout, so swapping the writes would swap the values.
 */
namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The host's new room name and password.
    /// </summary>
    public class GameMsg_C2S_ChangeAmusementRoomInfo : GameMsgBase
    {
        public string m_NewName = string.Empty;
        public string m_NewPwd = string.Empty;

        public GameMsg_C2S_ChangeAmusementRoomInfo()
            : base(GameMsgType.MSG_C2S_ChangeAmusementRoomInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_NewName);
            DataOut.PutString(m_NewPwd);
            return true;
        }
    }
}
