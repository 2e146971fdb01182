namespace PrideLor.Client.Data.DanceGroup
{
    /// <summary>
    /// A helper dancer of the dance group boss event: id, name and sex (1 a boy).
    /// </summary>
    public class BigMamaNpcData
    {
        public uint m_nNpcID = 0;
        public string m_strNpcName = string.Empty;
        public byte m_nNpcSex = 0;
    }
}
