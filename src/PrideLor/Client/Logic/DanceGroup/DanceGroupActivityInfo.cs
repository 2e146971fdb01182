using System.Collections.Generic;

namespace PrideLor.Client.Logic.DanceGroup
{
    /// <summary>
    /// The dance group's star activity: its star level, its power, and the star levels whose packets are opened.
    /// </summary>
    public class DanceGroupActivityInfo
    {
        public ushort m_nStarLevel;
        public uint m_nCurrentPowerValue;
        public List<ushort> m_openPacketList = new List<ushort>();
    }
}
