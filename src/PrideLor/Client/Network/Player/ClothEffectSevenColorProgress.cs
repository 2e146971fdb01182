using System.Collections.Generic;

namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// A suit's progress, in percent, in each of its seven colours.
    /// </summary>
    public class ClothEffectSevenColorProgress
    {
        public Dictionary<ClothEffectSevenColorType, ushort> m_DicProgress = new Dictionary<ClothEffectSevenColorType, ushort>();

        /// <summary>
        /// 0 for a colour with no progress.
        /// </summary>
        public ushort GetProgress(ClothEffectSevenColorType type)
        {
            ushort progress;
            return m_DicProgress.TryGetValue(type, out progress) ? progress : (ushort)0;
        }
    }
}
