/*
 * Decodes a failed attempt to create an amusement room; the body is a single length-prefixed
 * string held in m_strError.
 */
namespace PrideLor.Client.Network.Amusement
{
    public class GameMsg_S2C_RequestCreateAmusementRoomFail : GameMsgBase
    {
        /// <summary>
        /// Starts empty, and each decode overwrites it rather than appending.
        /// </summary>
        public string m_strError = string.Empty;

        public GameMsg_S2C_RequestCreateAmusementRoomFail()
            : base(GameMsgType.MSG_S2C_CreateAmuseRoomFail)
        {
        }

        /// <summary>
        /// The error is a SystemTips key.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestCreateAmusementRoomFail();
        }
    }
}
