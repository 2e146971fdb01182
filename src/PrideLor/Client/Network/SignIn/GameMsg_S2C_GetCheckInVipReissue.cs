namespace PrideLor.Client.Network.SignIn
{
    /// <summary>
    /// The VIP sign-in reward missed earlier was sent by mail.
    /// </summary>
    public class GameMsg_S2C_GetCheckInVipReissue : GameMsgBase
    {
        public GameMsg_S2C_GetCheckInVipReissue()
            : base(GameMsgType.MSG_S2C_GetCheckInVipReissue)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCheckInVipReissue();
        }
    }
}
