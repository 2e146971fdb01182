namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// Asks for the state of every activity; no body.
    /// </summary>
    public class GameMsg_C2S_GetAllActivitiesInfo : GameMsgBase
    {
        public GameMsg_C2S_GetAllActivitiesInfo()
            : base(GameMsgType.MSG_C2S_GetAllActivitiesInfo)
        {
        }
    }
}
