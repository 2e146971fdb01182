namespace PrideLor.Client.Network.Amusement
{
    /// <summary>
    /// The invites into the amusement room were sent.
    /// </summary>
    public class GameMsg_S2C_InviteAmusementPlayerSuc : GameMsgBase
    {
        public GameMsg_S2C_InviteAmusementPlayerSuc()
            : base(GameMsgType.MSG_S2C_AmuseInvitePlayerSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InviteAmusementPlayerSuc();
        }
    }
}
