namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Stops the pose in the catwalk amusement room.
    /// </summary>
    public class GameMsg_C2S_GroupAmuse_CancelPosing : GameMsgBase
    {
        public GameMsg_C2S_GroupAmuse_CancelPosing()
            : base(GameMsgType.MSG_C2S_GroupAmuse_CancelPosing)
        {
        }
    }
}
