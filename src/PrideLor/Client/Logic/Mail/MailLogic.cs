/*
 * Mail network logic: CreateLogic wraps the given observer, and registration is BaseLogic's alone.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Mail
{
    public class MailLogic : BaseLogic
    {
        public MailLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MailLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MailLogic(netObserver);
        }
    }
}
