/*
 * Decodes a failed lantern-answer reply, whose whole body is one length-prefixed UTF-8 string.
 */
namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// An answer to a lantern invitation failed: the tip key.
    /// </summary>
    public class GameMsg_S2C_AnswerLanternRequestFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_AnswerLanternRequestFail()
            : base(GameMsgType.MSG_S2C_AnswerLanternRequestFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }

        /// <summary>
        /// CreateMsg is public, static and parameterless and returns GameMsgBase, which is the
        /// shape NetworkMgr.InitNetwork looks for when it registers message types.
        /// </summary>
        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AnswerLanternRequestFail();
        }
    }
}
