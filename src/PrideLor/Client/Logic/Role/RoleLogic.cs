/*
 * Room-related logic object built on BaseLogic with a network message observer; CreateLogic is a
 * factory that only calls the constructor.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Role
{
    public class RoleLogic : BaseLogic
    {
        public RoleLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static RoleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new RoleLogic(netObserver);
        }
    }
}
