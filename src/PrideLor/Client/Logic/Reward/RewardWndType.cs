/*
 * Lists the kinds of reward window a RewardWndParam can be opened as, one per source of rewards,
 * such as recharge, boxes, packages, VIP, room end and lantern stars.
 */
namespace PrideLor.Client.Logic.Reward
{
    public enum RewardWndType
    {
        FirstRecharge,
        OpenBox,
        OpenMutipleBox,
        OpenPackage,
        OpenMutiplePackage,
        VIPLevelUp,
        RoomEndReward,
        UCVIPReward,
        Recompenstate,
        LanternStarRewardGained,
        LanternStarDustReward,
        BlessReward,
        ShareReward,
        HourlyBasis,
        CatWalkReward,
    }
}
