namespace PrideLor.Client.Logic.Activity
{
    public enum RecruitRewardFlag : byte
    {
        CanReward,
        HaveReward,
    }
}
