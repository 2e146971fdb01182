/*
 * Month card network logic, built by CreateLogic on the given observer and registering only what
 * BaseLogic does.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.MonthCard
{
    public class MonthCardLogic : BaseLogic
    {
        public MonthCardLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MonthCardLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MonthCardLogic(netObserver);
        }
    }
}
