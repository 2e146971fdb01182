namespace PrideLor.Client.Logic.VIP
{
    public enum UCVIPRewardStatus : byte
    {
        NotReturned,
        Returned,
    }
}
