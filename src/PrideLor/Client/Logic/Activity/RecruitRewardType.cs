/*
 * Byte-backed recruit reward kind; RecruitRewardType_ALL has the value 0 and selects the
 * accumulated rewards.
 */
namespace PrideLor.Client.Logic.Activity
{
    public enum RecruitRewardType : byte
    {
        RecruitRewardType_ALL,
    }
}
