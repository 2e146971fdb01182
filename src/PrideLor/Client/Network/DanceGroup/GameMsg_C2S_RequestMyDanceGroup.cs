/*
 * Asks for the main player's dance group, with m_ClickPlace as the only field doEncode writes.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public class GameMsg_C2S_RequestMyDanceGroup : GameMsgBase
    {
        public byte m_ClickPlace;

        public GameMsg_C2S_RequestMyDanceGroup()
            : base(GameMsgType.MSG_C2S_RequestMyDanceGroup)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_ClickPlace);
            return true;
        }
    }
}
