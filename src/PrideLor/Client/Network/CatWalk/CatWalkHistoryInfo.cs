namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// One past contest result of the history list, cached by CatWalkHistoryData.
    /// </summary>
    public class CatWalkHistoryInfo
    {
    }
}
