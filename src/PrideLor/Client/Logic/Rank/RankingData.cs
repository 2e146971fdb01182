/*
 * Ranking data entry point; ClearDatas has an empty body.
 */
namespace PrideLor.Client.Logic.Rank
{
    public static class RankingData
    {
        public static void ClearDatas()
        {
        }
    }
}
