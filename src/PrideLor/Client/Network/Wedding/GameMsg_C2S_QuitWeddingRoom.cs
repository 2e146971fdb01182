/*
 * Client request to leave the wedding room; the body names the destination.
 */
namespace PrideLor.Client.Network.Wedding
{

    public class GameMsg_C2S_QuitWeddingRoom : GameMsgBase
    {
        public PrideLor.Client.Common.EWeddingRoomQuitTo m_HallId;

        public GameMsg_C2S_QuitWeddingRoom()
            : base(GameMsgType.MSG_C2S_QuitWeddingRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // The destination is written as one byte, so its value must fit in 0 to 255.
            DataOut.PutByte((byte)m_HallId);

            return true;
        }
    }
}
