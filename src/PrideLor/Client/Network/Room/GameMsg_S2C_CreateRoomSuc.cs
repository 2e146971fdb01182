/*
 * Wraps one RoomInfo, which decodes itself from the reader; the message adds no bytes of its own
 * and shares this layout with the live room message.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room the player created or entered.
    /// </summary>
    public class GameMsg_S2C_CreateRoomSuc : GameMsgBase
    {
        /// <summary>
        /// Created with the message, so doDecode fills an existing object.
        /// </summary>
        public RoomInfo m_RoomInfo = new RoomInfo();

        public GameMsg_S2C_CreateRoomSuc()
            : base(GameMsgType.MSG_S2C_CreateRoomSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoomInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CreateRoomSuc();
        }
    }
}
