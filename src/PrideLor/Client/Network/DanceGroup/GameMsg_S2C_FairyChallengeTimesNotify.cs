/*
 * Carries the number of fairy land challenge times left and the most allowed. They are read as two
 * ints in that order.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The fairy land challenge times left and at most.
    /// </summary>
    public class GameMsg_S2C_FairyChallengeTimesNotify : GameMsgBase
    {
        public int m_nLeftChallenge;
        public int m_nMaxChallenge;

        public GameMsg_S2C_FairyChallengeTimesNotify()
            : base(GameMsgType.MSG_S2C_FAIRYLandChanllegeTimesNotify)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Left is read before max. Nothing checks that left stays between 0 and max, so 3 and
            // 5 pass through exactly as sent.
            m_nLeftChallenge = DataIn.GetInt();
            m_nMaxChallenge = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyChallengeTimesNotify();
        }
    }
}
