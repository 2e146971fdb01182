/*
 * Server failure reply for the UCVIP state request, sent under MSG_S2C_GetUCVIPRewardStatueFail,
 * with one error string as its whole body.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_UCVIPStateFail : GameMsgBase
    {
        public string errorStr = string.Empty;

        public GameMsg_S2C_UCVIPStateFail()
            : base(GameMsgType.MSG_S2C_GetUCVIPRewardStatueFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            errorStr = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_UCVIPStateFail();
        }
    }
}
