/*
 * This message carries no fields and does not override doDecode, so its message type is its whole
 * content; CreateMsg lets NetworkMgr register it.
 */
namespace PrideLor.Client.Network.MonthCard
{
    /// <summary>
    /// The month card's rewards were taken.
    /// </summary>
    public class GameMsg_S2C_GetMonthCardRewardsSuc : GameMsgBase
    {
        public GameMsg_S2C_GetMonthCardRewardsSuc()
            : base(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetMonthCardRewardsSuc();
        }
    }
}
