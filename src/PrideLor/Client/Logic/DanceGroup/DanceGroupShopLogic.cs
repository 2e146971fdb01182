/*
 * Adds no handlers or state beyond BaseLogic, and CreateLogic only builds it on the given network
 * message observer.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.DanceGroup
{
    public class DanceGroupShopLogic : BaseLogic
    {
        public DanceGroupShopLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static DanceGroupShopLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DanceGroupShopLogic(netObserver);
        }
    }
}
