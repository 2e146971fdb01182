/*
 * Holds one reward entry. doDecode reads a byte-sized type, the condition and kill-count ints,
 * then a nested RewardItem. The reward key and the season begin index are not read here; the reply
 * decoders set them.
 */
namespace PrideLor.Client.Network.CatWalk {
    public class CatWalkRewardInfo {
        public string m_strRewardKey;
        public ETShowPeriodRewardType m_eType;
        public int m_nSeasonRewardBeginIndex;
        public int m_nCondition;
        public int m_nKillCount;
        public RewardItem m_RewardItem;
        public CatWalkRewardInfo() {
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_eType = (ETShowPeriodRewardType)DataIn.GetByte();
            m_nCondition = DataIn.GetInt();
            m_nKillCount = DataIn.GetInt();
            m_RewardItem = new RewardItem();
            m_RewardItem.doDecode(DataIn);
        }
    }
}
