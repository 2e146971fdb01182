/*
 * Sends the player's position to the server as two floats. It only encodes and has no CreateMsg.
 */
namespace PrideLor.Client.Network.Friend
{
    public class GameMsg_C2S_UpdateLBSPositon : GameMsgBase
    {
        public float m_fX;
        public float m_fY;

        public GameMsg_C2S_UpdateLBSPositon()
            : base(GameMsgType.MSG_C2S_UpdateLBSPositon)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // X is written before Y.
            DataOut.PutFloat(m_fX);
            DataOut.PutFloat(m_fY);
            return true;
        }
    }
}
