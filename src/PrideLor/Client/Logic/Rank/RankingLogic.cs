/*
 * Ranking network logic: its factory CreatLogic wraps the observer, and only BaseLogic registers.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Rank
{
    public class RankingLogic : BaseLogic
    {
        public RankingLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static RankingLogic CreatLogic(NetMsgObserver netObserver)
        {
            return new RankingLogic(netObserver);
        }
    }
}
