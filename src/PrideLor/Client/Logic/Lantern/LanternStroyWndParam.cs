namespace PrideLor.Client.Logic.Lantern
{
    /// <summary>
    /// What the story window shows: the story's kind and place, and what to open after it.
    /// </summary>
    public class LanternStroyWndParam
    {
        public byte m_StroyType;
        public byte m_ZoneID;
        public byte m_StageID;
        public object m_Param;
    }
}
