namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// The room's match started; no body.
    /// </summary>
    public class GameMsg_S2C_StartRoomSuc : GameMsgBase
    {
        public GameMsg_S2C_StartRoomSuc()
            : base(GameMsgType.MSG_S2C_StartRoomSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_StartRoomSuc();
        }
    }
}
