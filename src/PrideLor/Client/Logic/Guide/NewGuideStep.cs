/*
 * Steps of the new-player guide, starting from None; each later value is named for the feature its
 * step is about.
 */
namespace PrideLor.Client.Logic.Guide
{
    public enum NewGuideStep
    {
        None,
        GuideDance,
        GuideTradition,
        GuideHorn,
        GuideAddFriend,
        GuideDress,
        GuidePhoto,
        GuideMall,
        GuideViewGuideTradition,
        GuideGetWelfare,
        GuideOpenClothEffect,
        GuideClothEffectReplace,
        GuideClothEffectLevelUp,
    }
}
