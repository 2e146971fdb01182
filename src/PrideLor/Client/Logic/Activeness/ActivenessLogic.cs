/*
 * A logic object tied to the network message observer and built through its static factory; it
 * adds nothing beyond what its base constructor sets up.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Activeness
{
    public class ActivenessLogic : BaseLogic
    {
        public ActivenessLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static ActivenessLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ActivenessLogic(netObserver);
        }
    }
}
