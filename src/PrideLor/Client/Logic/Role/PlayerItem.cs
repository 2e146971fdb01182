using System.Collections.Generic;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// What a player owns: its seven-colour progress by cloth effect suit, as the server sent it.
    /// </summary>
    public class PlayerItem
    {
        public Dictionary<uint, ClothEffectSevenColorProgress> m_DicSevenColorProgress = new Dictionary<uint, ClothEffectSevenColorProgress>();

        /// <summary>
        /// The transform cloth worn (0: none).
        /// </summary>
        public uint m_TransformClothID = 0;

        public bool HasTransformCloth()
        {
            return m_TransformClothID != 0;
        }

        /// <summary>
        /// Null for a suit with no progress.
        /// </summary>
        public ClothEffectSevenColorProgress GetClothEffectSevenColorProgress(uint suitID)
        {
            ClothEffectSevenColorProgress progress;
            return m_DicSevenColorProgress.TryGetValue(suitID, out progress) ? progress : null;
        }
    }
}
