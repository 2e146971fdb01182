namespace PrideLor.Client.Network.DanceGroup
{
    /// <summary>
    /// The dance group's result on a challenge storey: the storey, its score and its rank.
    /// </summary>
    public class ChallengeScoreInfo
    {
        public int m_nStoreyIndex;
        public uint m_nScore;
        public ushort m_nRank;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nStoreyIndex = DataIn.GetInt();
            m_nScore = DataIn.GetUInt();
            m_nRank = DataIn.GetUShort();
        }
    }
}
