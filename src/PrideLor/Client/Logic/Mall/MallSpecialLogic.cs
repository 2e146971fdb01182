/*
 * Special mall network logic, made by CreateLogic on the given observer and registering only what
 * BaseLogic does.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Mall
{
    public class MallSpecialLogic : BaseLogic
    {
        public MallSpecialLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MallSpecialLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MallSpecialLogic(netObserver);
        }
    }
}
