/*
 * Adds no handlers or state beyond BaseLogic, and CreateLogic only builds it on the given network
 * message observer.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Divorce
{
    public class DivorceLogic : BaseLogic
    {
        public DivorceLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static DivorceLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DivorceLogic(netObserver);
        }
    }
}
