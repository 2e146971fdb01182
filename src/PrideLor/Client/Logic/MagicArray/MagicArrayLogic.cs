/*
 * Magic array network logic, made by CreateLogic on the given observer with only BaseLogic's
 * registration.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.MagicArray
{
    public class MagicArrayLogic : BaseLogic
    {
        public MagicArrayLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MagicArrayLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MagicArrayLogic(netObserver);
        }
    }
}
