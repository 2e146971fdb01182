namespace PrideLor.Client.Data.DanceGroup
{
    /// <summary>
    /// One line of a boss event story and who says it.
    /// </summary>
    public class BigMamaStoryContent
    {
        public string m_strContent;

        public BigMamaStoryContent(byte npcID, string content)
        {
            m_strContent = content;
        }
    }
}
