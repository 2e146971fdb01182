namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// Asks for the fairy land storage box; it has no body.
    /// </summary>
    public class GameMsg_C2S_FairyLandStorageBoxInfo : GameMsgBase
    {
        public GameMsg_C2S_FairyLandStorageBoxInfo()
            : base(GameMsgType.MSG_C2S_FairyLandStorageBoxInfo)
        {
        }
    }
}
