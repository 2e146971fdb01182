/*
 * Builds a BaseLogic bound to the given network observer; it adds no handlers or state of its own.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Vehicle
{
    public class VehicleLogic : BaseLogic
    {
        public VehicleLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static VehicleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new VehicleLogic(netObserver);
        }
    }
}
