namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// I was kicked out of my dance group.
    /// </summary>
    public class GameMsg_S2C_KickedOutDanceGroup : GameMsgBase
    {
        public GameMsg_S2C_KickedOutDanceGroup()
            : base(GameMsgType.MSG_S2C_KickedOutDanceGroup)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_KickedOutDanceGroup();
        }
    }
}
