/*
 * Carries the group's score for the current fairy land level as one unsigned int.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The group score of the current fairy land level.
    /// </summary>
    public class GameMsg_S2C_FairyChapterScoreNotify : GameMsgBase
    {
        public uint m_nScore;

        public GameMsg_S2C_FairyChapterScoreNotify()
            : base(GameMsgType.MSG_S2C_FAIRYLandChapterScoreNotify)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The value is unsigned, so the score is never negative, and the read always reports
            // success.
            m_nScore = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyChapterScoreNotify();
        }
    }
}
