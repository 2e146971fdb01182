/*
 * Wraps one RoomInfo, which decodes itself from the reader; its layout matches the plain
 * room-created message, and only the message type differs.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The live room the player created or entered.
    /// </summary>
    public class GameMsg_S2C_CreateLiveRoomSuc : GameMsgBase
    {
        /// <summary>
        /// Created up front, so doDecode fills an existing object and the field is never null.
        /// </summary>
        public RoomInfo m_RoomInfo = new RoomInfo();

        public GameMsg_S2C_CreateLiveRoomSuc()
            : base(GameMsgType.MSG_S2C_CreateLiveRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CreateLiveRoomSuc();
        }
    }
}
