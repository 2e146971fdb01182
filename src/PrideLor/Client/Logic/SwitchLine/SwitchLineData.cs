namespace PrideLor.Client.Logic.SwitchLine
{
    /// <summary>
    /// The server line the player is on: its id, name and whether it holds auditions.
    /// </summary>
    public static class SwitchLineData
    {
        public static void SetCurrentLine(int nLineID, string strLineName, bool bEnableAudition)
        {
        }
    }
}
