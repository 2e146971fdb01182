/*
 * Decodes which cumulative-spend medal reward level was taken; the body is one byte, and CreateMsg
 * gives a fresh instance for each message.
 */
namespace PrideLor.Client.Network.Activity
{
    /// <summary>
    /// The spend-for-medal reward of a level was taken.
    /// </summary>
    public class GameMsg_S2C_GetCumulativeSpendForMedalRewardSuc : GameMsgBase
    {
        /// <summary>
        /// Read as one byte, so the level ranges from 0 to 255.
        /// </summary>
        public byte n_nLevel;

        public GameMsg_S2C_GetCumulativeSpendForMedalRewardSuc()
            : base(GameMsgType.MSG_S2C_GetCumulativeSpendForMedalRewardSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            n_nLevel = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCumulativeSpendForMedalRewardSuc();
        }
    }
}
