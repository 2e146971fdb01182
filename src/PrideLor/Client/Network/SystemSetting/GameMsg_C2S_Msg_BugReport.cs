/*
 * Client request that sends a bug report as a single string written with PutString. The class only
 * encodes, and doEncode always returns true.
 */
namespace PrideLor.Client.Network.SystemSetting
{
    /// <summary>
    /// A bug report's text.
    /// </summary>
    public class GameMsg_C2S_Msg_BugReport : GameMsgBase
    {
        public string m_BugList = string.Empty;

        public GameMsg_C2S_Msg_BugReport()
            : base(GameMsgType.MSG_C2S_Msg_BugReport)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutString(m_BugList);
            return true;
        }
    }
}
