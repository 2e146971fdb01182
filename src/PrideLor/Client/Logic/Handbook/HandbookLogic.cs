/*
 * Handbook network logic, made by CreateLogic around the given message observer and relying on
 * BaseLogic for registration.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Handbook
{
    public class HandbookLogic : BaseLogic
    {
        public HandbookLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static HandbookLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new HandbookLogic(netObserver);
        }
    }
}
