/*
 * Adds no handlers or state beyond BaseLogic, and CreateLogic only builds it on the given network
 * message observer.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Experience
{
    public class ExperienceLogic : BaseLogic
    {
        public ExperienceLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static ExperienceLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ExperienceLogic(netObserver);
        }
    }
}
