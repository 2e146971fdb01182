/*
 * Server reply for gaining a UCVIP reward, sent under MSG_S2C_GainUCVIPRewardSuc and carrying only
 * the level as a signed int.
 */
namespace PrideLor.Client.Network.VIP
{
    public class GameMsg_S2C_GetUCVIPRewardSuc : GameMsgBase
    {
        public int mLevel;

        public GameMsg_S2C_GetUCVIPRewardSuc()
            : base(GameMsgType.MSG_S2C_GainUCVIPRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            mLevel = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetUCVIPRewardSuc();
        }
    }
}
