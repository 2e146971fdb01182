namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The room again, sent whole to the players already in it, in the enter answer's form.
    /// </summary>
    public class GameMsg_S2C_RefreshCeremonyRes : GameMsg_S2C_EnterCeremonyRes
    {
        public GameMsg_S2C_RefreshCeremonyRes()
            : base(GameMsgType.MSG_S2C_RefreshCeremonyRes)
        {
        }

        public static new GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RefreshCeremonyRes();
        }
    }
}
