/*
 * A logic object tied to the network message observer and built through its static factory; it
 * adds nothing beyond what its base constructor sets up.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Activity
{
    public class ActivityLogic : BaseLogic
    {
        public ActivityLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static ActivityLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ActivityLogic(netObserver);
        }
    }
}
