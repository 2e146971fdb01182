namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for the catwalk teams; the answer is a GameMsg_S2C_TShow_RequestTeamListRes.
    /// </summary>
    public class GameMsg_C2S_TShow_RequestTeamList : GameMsgBase
    {
        public GameMsg_C2S_TShow_RequestTeamList()
            : base(GameMsgType.MSG_C2S_TShow_RequestTeamList)
        {
        }
    }
}
