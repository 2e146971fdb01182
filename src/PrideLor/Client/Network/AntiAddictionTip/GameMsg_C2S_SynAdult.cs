/*
 * Builds the client message that sends the player's adult status; doEncode writes m_nAdult as a
 * single byte and nothing else.
 */
namespace PrideLor.Client.Network.AntiAddictionTip
{
    public class GameMsg_C2S_SynAdult : GameMsgBase
    {
        public byte m_nAdult;

        public GameMsg_C2S_SynAdult()
            : base(GameMsgType.MSG_C2S_SynAdult)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nAdult);
            return true;
        }
    }
}
