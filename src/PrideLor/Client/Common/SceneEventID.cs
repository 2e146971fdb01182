namespace PrideLor.Client.Common
{
    /// <summary>
    /// The scene objects that scene events run on.
    /// </summary>
    public enum SceneEventID
    {
        MerryGoRound = 1,
    }
}
