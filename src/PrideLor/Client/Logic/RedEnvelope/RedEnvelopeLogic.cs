/*
 * Red envelope network logic, built by CreateLogic on the given observer and registering only what
 * BaseLogic does.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.RedEnvelope
{
    public class RedEnvelopeLogic : BaseLogic
    {
        public RedEnvelopeLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static RedEnvelopeLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new RedEnvelopeLogic(netObserver);
        }
    }
}
