/*
 * Server reply that leaving the wedding room succeeded, naming the destination read from one byte.
 * CreateMsg returns a new instance for each message.
 */
namespace PrideLor.Client.Network.Wedding
{
    public class GameMsg_S2C_QuitWeddingRoomSuc : GameMsgBase
    {
        public PrideLor.Client.Common.EWeddingRoomQuitTo m_HallId;
        public GameMsg_S2C_QuitWeddingRoomSuc()
            : base(GameMsgType.MSG_S2C_QuitWeddingRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Any byte is cast, including values that match no named member of the enum.
            m_HallId = (PrideLor.Client.Common.EWeddingRoomQuitTo)DataIn.GetByte();

            return true;
        }
        

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_QuitWeddingRoomSuc();
        }

    }
}
