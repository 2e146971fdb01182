/*
 * Wraps a ChallengeScoreInfo that is filled in place when a challenge stage ends.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// A challenge stage is over: the score info.
    /// </summary>
    public class GameMsg_S2C_ChallengeStageEnd : GameMsgBase
    {
        /// <summary>
        /// Created together with the message so that doDecode fills this same instance. Anyone
        /// holding this reference sees the decoded values.
        /// </summary>
        public ChallengeScoreInfo m_ScoreInfo = new ChallengeScoreInfo();

        public GameMsg_S2C_ChallengeStageEnd()
            : base(GameMsgType.MSG_S2C_ChallengeStageEnd)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ScoreInfo.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ChallengeStageEnd();
        }
    }
}
