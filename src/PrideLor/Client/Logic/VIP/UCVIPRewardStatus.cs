/*
 * Reward status for UC VIP, stored in a byte, with Returned as value 1.
 */
namespace PrideLor.Client.Logic.VIP
{
    public enum UCVIPRewardStatus : byte
    {
        Returned = 1,
    }
}
