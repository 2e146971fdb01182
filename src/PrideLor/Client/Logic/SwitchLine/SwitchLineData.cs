namespace PrideLor.Client.Logic.SwitchLine
{
    /// <summary>
    /// The server line the player is on: its id, name and whether it holds auditions.
    /// </summary>
    public static class SwitchLineData
    {
        public static int m_CurLineID = 0;
        public static string m_CurLineName = string.Empty;
        public static bool m_EnableAudition = false;

        public static void SetCurrentLine(int nLineID, string strLineName, bool bEnableAudition)
        {
            m_CurLineID = nLineID;
            m_CurLineName = strLineName;
            m_EnableAudition = bEnableAudition;
        }
    }
}
