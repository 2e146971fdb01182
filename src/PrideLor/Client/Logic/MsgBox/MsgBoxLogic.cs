/*
 * Message box network logic: CreateLogic wraps the observer, with only BaseLogic's registration.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.MsgBox
{
    public class MsgBoxLogic : BaseLogic
    {
        public MsgBoxLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MsgBoxLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MsgBoxLogic(netObserver);
        }
    }
}
