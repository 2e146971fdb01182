/*
 * Wraps one RoomPlayerInfo, which reads itself from the reader; the message adds no bytes of its
 * own.
 */
namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A member entered the room.
    /// </summary>
    public class GameMsg_S2C_EnterPlayer : GameMsgBase
    {
        /// <summary>
        /// Created with the message, so doDecode fills an existing object and the field is never
        /// null.
        /// </summary>
        public RoomPlayerInfo m_PlayerInfo = new RoomPlayerInfo();

        public GameMsg_S2C_EnterPlayer()
            : base(GameMsgType.MSG_S2C_EnterPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_EnterPlayer();
        }
    }
}
