namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for the time of the catwalk room's fight.
    /// </summary>
    public class GameMsg_C2S_TShow_SyncFightTime : GameMsgBase
    {
        public GameMsg_C2S_TShow_SyncFightTime()
            : base(GameMsgType.MSG_C2S_TShow_SyncFightTime)
        {
        }
    }
}
