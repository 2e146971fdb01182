namespace PrideLor.Client.Network.Room
{
    /// <summary>
    /// A live room's audition is ready, in the form of a match's preparation.
    /// </summary>
    public class GameMsg_S2C_LiveRoomPrepareAudition : GameMsg_S2C_PrepareMatch
    {
        public GameMsg_S2C_LiveRoomPrepareAudition()
            : base(GameMsgType.MSG_S2C_LiveRoomPrepareAudition)
        {
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_LiveRoomPrepareAudition();
        }
    }
}
