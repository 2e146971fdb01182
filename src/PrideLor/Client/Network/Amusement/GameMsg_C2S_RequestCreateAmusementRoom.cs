/*
 * Asks the server to create an amusement room; it goes out under MSG_C2S_CreateAmuseRoom, a name
 * shorter than the class's. Scene and title are single bytes, so 0 to 255, and both strings start
 * empty rather than null.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_C2S_RequestCreateAmusementRoom : GameMsgBase
    {
        public byte m_SceneID;
        public byte m_TitleID;
        public string m_RoomName = string.Empty;
        public string m_Password = string.Empty;

        public GameMsg_C2S_RequestCreateAmusementRoom()
            : base(GameMsgType.MSG_C2S_CreateAmuseRoom)
        {
        }

        /// <summary>
        /// Scene, title, then name and password.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_SceneID);
            DataOut.PutByte(m_TitleID);
            DataOut.PutString(m_RoomName);
            DataOut.PutString(m_Password);
            return true;
        }
    }
}
