namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Poses in the catwalk amusement room.
    /// </summary>
    public class GameMsg_C2S_GroupAmuse_Posing : GameMsgBase
    {
        public GameMsg_C2S_GroupAmuse_Posing()
            : base(GameMsgType.MSG_C2S_GroupAmuse_Posing)
        {
        }
    }
}
