namespace PrideLor.Client.Logic.SwitchLine
{
    /// <summary>
    /// The server line the player is on.
    /// </summary>
    public static class SwitchLineData
    {
        public static void SetCurrentLine(int nLineID, string strLineName, bool bEnableAudition)
        {
        }
    }
}
