/*
 * Lantern network logic: CreateLogic builds it on the given observer, and only BaseLogic's
 * registration applies.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Lantern
{
    public class LanternLogic : BaseLogic
    {
        public LanternLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static LanternLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new LanternLogic(netObserver);
        }
    }
}
