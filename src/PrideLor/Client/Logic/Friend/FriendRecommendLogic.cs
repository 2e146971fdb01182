/*
 * Friend recommendation network logic: CreateLogic builds it on the given message observer, and
 * registration is only what BaseLogic does.
 */
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.Friend
{
    public class FriendRecommendLogic : BaseLogic
    {
        public FriendRecommendLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static FriendRecommendLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new FriendRecommendLogic(netObserver);
        }
    }
}
