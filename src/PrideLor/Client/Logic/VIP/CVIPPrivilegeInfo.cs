using System.Collections.Generic;
using PrideLor.Client.Network;

namespace PrideLor.Client.Logic.VIP
{
    /// <summary>
    /// What one VIP level grants.
    /// </summary>
    public class CVIPPrivilegeInfo
    {
        /// <summary>
        /// Catwalk cloth groups granted on top of the base count.
        /// </summary>
        public byte m_nMaxCatWalkClothCount;

        /// <summary>
        /// Horn messages of this level carry a text effect.
        /// </summary>
        public bool m_bSpeakerFontEffe;

        public int m_nMoney;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
    }
}
