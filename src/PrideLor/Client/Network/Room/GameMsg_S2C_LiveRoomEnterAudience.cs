/*
 * Server message for a live-room audience entry whose whole body is one RoomPlayerInfo. The field
 * is built with the message, so doDecode fills it in place and it is never null.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_LiveRoomEnterAudience : GameMsgBase
    {
        public RoomPlayerInfo m_PlayerInfo = new RoomPlayerInfo();

        public GameMsg_S2C_LiveRoomEnterAudience()
            : base(GameMsgType.MSG_S2C_LiveRoomEnterAudience)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LiveRoomEnterAudience();
        }
    }
}
