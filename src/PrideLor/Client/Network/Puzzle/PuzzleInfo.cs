namespace PrideLor.Client.Network.Puzzle
{
    /// <summary>
    /// One puzzle: the items that complete it the normal or the special way, and when it was completed (0 for not yet).
    /// </summary>
    public class PuzzleInfo
    {
        public RewardItemElem m_NormalItem = new RewardItemElem();
        public RewardItemElem m_SpecialItem = new RewardItemElem();
        public int m_CompleteTime;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_NormalItem.doDecode(DataIn);
            m_SpecialItem.doDecode(DataIn);
            m_CompleteTime = DataIn.GetInt();
        }
    }
}
