/*
 * Studio logic object built on BaseLogic with a network message observer; CreateLogic only calls
 * the constructor.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Studio
{
    public class StudioLogic : BaseLogic
    {
        public StudioLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static StudioLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new StudioLogic(netObserver);
        }
    }
}
