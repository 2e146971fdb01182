/*
 * Fresher quest network logic, made by CreateLogic on the given observer with only BaseLogic's
 * registration.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Quest
{
    public class FresherQuestLogic : BaseLogic
    {
        public FresherQuestLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static FresherQuestLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new FresherQuestLogic(netObserver);
        }
    }
}
