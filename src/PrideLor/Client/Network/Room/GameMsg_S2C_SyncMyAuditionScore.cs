/*
 * Server message with the player's audition scores: two signed ints read in order, m_TotalScore
 * then m_PerScore. doDecode reads nothing more and always returns true.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_SyncMyAuditionScore : GameMsgBase
    {
        public int m_TotalScore;
        public int m_PerScore;

        public GameMsg_S2C_SyncMyAuditionScore()
            : base(GameMsgType.MSG_S2C_SyncMyAuditionScore)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_TotalScore = DataIn.GetInt();
            m_PerScore = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SyncMyAuditionScore();
        }
    }
}
