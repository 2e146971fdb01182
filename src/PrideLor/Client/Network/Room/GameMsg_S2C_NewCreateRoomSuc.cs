/*
 * Decodes the room-created reply into a room type and a RoomInfo; CreateMsg makes the empty
 * instance that doDecode fills.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A room was created for the main player, who enters it.
    /// </summary>
    public class GameMsg_S2C_NewCreateRoomSuc : GameMsgBase
    {
        public byte m_RoomType;
        public RoomInfo m_RoomInfo = new RoomInfo();

        public GameMsg_S2C_NewCreateRoomSuc()
            : base(GameMsgType.MSG_S2C_NewCreateRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomType = DataIn.GetByte();
            // RoomInfo reads on from where the type byte ended, so this order must match the
            // sender's.
            m_RoomInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NewCreateRoomSuc();
        }
    }
}
