/*
 * Decodes a dance group's full record in one fixed order: id, name, level, badge, effect, the
 * three current and then the three max resources, the ceremony count, announcement, profile, and
 * the two dismiss times.
 */
namespace PrideLor.Client.Network.DanceGroup
{
    public partial class DanceGroupInfo
    {
        public uint m_nGroupID;
        public ushort m_nLevel;
        public uint m_nMaxResA;
        public uint m_nMaxResB;
        public uint m_nMaxResC;
        public string m_strAnnouncement = string.Empty;
        public string m_strProfile = string.Empty;

        /// <summary>
        /// The dismiss times arrive as whole seconds since the last dismiss and its cancel; the client counts them on.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nGroupID = DataIn.GetUInt();
            m_strGroupName = DataIn.GetPerfixString();
            m_nLevel = DataIn.GetUShort();
            m_nBadge = DataIn.GetUShort();
            m_nEffect = DataIn.GetUShort();
            m_nResA = DataIn.GetUInt();
            m_nResB = DataIn.GetUInt();
            m_nResC = DataIn.GetUInt();
            // The max values follow all three current ones instead of each sitting next to its
            // current value.
            m_nMaxResA = DataIn.GetUInt();
            m_nMaxResB = DataIn.GetUInt();
            m_nMaxResC = DataIn.GetUInt();
            // The only signed 32-bit read among the unsigned ones, so a negative count can arrive.
            m_nCeremonyCount = DataIn.GetInt();
            m_strAnnouncement = DataIn.GetPerfixString();
            m_strProfile = DataIn.GetPerfixString();
            m_nLastDismissTime = DataIn.GetUInt();
            m_nLastCancelDismissTime = DataIn.GetUInt();
        }
    }
}
