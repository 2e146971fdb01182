/*
 * Medal network logic: CreateLogic builds it on the observer, with BaseLogic's registration only.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Medal
{
    public class MedalLogic : BaseLogic
    {
        public MedalLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MedalLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MedalLogic(netObserver);
        }
    }
}
