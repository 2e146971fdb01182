/*
 * Decodes the player's audition score as a signed int, followed by a uint refresh time.
 */
namespace PrideLor.Client.Network.Room
{
    public class GameMsg_S2C_GetMyAuditionScore : GameMsgBase
    {
        /// <summary>
        /// Signed, so a negative score is held as sent.
        /// </summary>
        public int m_Score;
        /// <summary>
        /// Read after the score and kept as the raw uint from the data.
        /// </summary>
        public uint m_ScoreRefreshTime;

        public GameMsg_S2C_GetMyAuditionScore()
            : base(GameMsgType.MSG_S2C_GetMyAuditionScore)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Score = DataIn.GetInt();
            m_ScoreRefreshTime = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetMyAuditionScore();
        }
    }
}
