/*
 * Decodes a failed entry into a group amusement room: a single length-prefixed string, stored in
 * m_strError.
 */
namespace PrideLor.Client.Network.CatWalk
{
    public class GameMsg_S2C_GroupAmuse_EnterRoomFail : GameMsgBase
    {
        /// <summary>
        /// Empty rather than null before doDecode runs.
        /// </summary>
        public string m_strError = string.Empty;

        public GameMsg_S2C_GroupAmuse_EnterRoomFail()
            : base(GameMsgType.MSG_S2C_GroupAmuse_EnterRoomFail)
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
            return new GameMsg_S2C_GroupAmuse_EnterRoomFail();
        }
    }
}
