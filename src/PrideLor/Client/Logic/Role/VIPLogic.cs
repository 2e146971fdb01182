/*
 * VIP logic object built on BaseLogic with a network message observer; CreateLogic only calls the
 * constructor.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Role
{
    public class VIPLogic : BaseLogic
    {
        public VIPLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static VIPLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new VIPLogic(netObserver);
        }
    }
}
