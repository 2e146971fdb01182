/*
 * Carries a single result byte that answers a request to buy fairy land challenge times.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The answer to buying fairy land challenge times.
    /// </summary>
    public class GameMsg_S2C_FairyBugChallenge : GameMsgBase
    {
        public byte m_Res;

        /// <summary>
        /// The message type comes from this base call, not from the class name.
        /// </summary>
        public GameMsg_S2C_FairyBugChallenge()
            : base(GameMsgType.MSG_S2C_FairyLandBuyChanllengeTimes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Res = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FairyBugChallenge();
        }
    }
}
