/*
 * This message has the same layout as the audience entry message: one RoomPlayerInfo is decoded in
 * place into a field built with the message. It is sent under the live-room player message type.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_LiveRoomEnterPlayer : GameMsgBase
    {
        public RoomPlayerInfo m_PlayerInfo = new RoomPlayerInfo();

        public GameMsg_S2C_LiveRoomEnterPlayer()
            : base(GameMsgType.MSG_S2C_LiveRoomEnterPlayer)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PlayerInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LiveRoomEnterPlayer();
        }
    }
}
