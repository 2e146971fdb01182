namespace PrideLor.Client.Network.Item
{
    /// <summary>
    /// Asks for the player's experience cards; no body.
    /// </summary>
    public class GameMsg_C2S_ExperienceCardInfo : GameMsgBase
    {
        public GameMsg_C2S_ExperienceCardInfo()
            : base(GameMsgType.MSG_C2S_ExperienceCardInfo)
        {
        }
    }
}
