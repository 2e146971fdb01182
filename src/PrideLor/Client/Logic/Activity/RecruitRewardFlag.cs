/*
 * Byte-backed received flag for recruit rewards; HaveReward has the value 1.
 */
namespace PrideLor.Client.Logic.Activity
{
    public enum RecruitRewardFlag : byte
    {
        HaveReward = 1,
    }
}
