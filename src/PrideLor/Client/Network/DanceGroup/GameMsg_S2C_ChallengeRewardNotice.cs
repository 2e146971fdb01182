/*
 * Carries the index of one storey whose reward can now be claimed. The index is read from the
 * buffer as a single int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A storey's reward is ready to be claimed.
    /// </summary>
    public class GameMsg_S2C_ChallengeRewardNotice : GameMsgBase
    {
        public int m_nStoreyIndex;

        public GameMsg_S2C_ChallengeRewardNotice()
            : base(GameMsgType.MSG_S2C_ChallengeRewardNotice)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The int is stored as sent and the method always reports success. Nothing checks the
            // index against a storey count.
            m_nStoreyIndex = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChallengeRewardNotice();
        }
    }
}
