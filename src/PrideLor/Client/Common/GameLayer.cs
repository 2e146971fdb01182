namespace PrideLor.Client.Common
{
    /// <summary>
    /// The engine layers players, scenes and windows are drawn on.
    /// </summary>
    public enum GameLayer
    {
        NONE,
        UI,
        Scene,
        Player,
        Player_UI,
        Player_Title,
    }
}
