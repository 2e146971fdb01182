using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.ThemeCheck
{
    /// <summary>
    /// Which cloth effect transforms the local player has and uses.
    /// </summary>
    public class TransformThemeCheck
    {
        public uint GetCurrentClothEffectTransformID()
        {
            PlayerAttr attr = MainAttr();
            return attr != null ? attr.ClothEffectTransformID : 0;
        }

        /// <summary>
        /// Null when the player owns no suit for that transform.
        /// </summary>
        public PlayerClothEffectSuit GetClothEffectSuit(uint clothEffectTransformID)
        {
            PlayerAttr attr = MainAttr();
            PlayerClothEffectSuit suit = null;
            if (attr != null)
            {
                attr.m_DicClothEffectSuit.TryGetValue(clothEffectTransformID, out suit);
            }
            return suit;
        }

        private static PlayerAttr MainAttr()
        {
            return CommonLogicData.MainPlayer != null ? CommonLogicData.MainPlayer.RoleAttr : null;
        }
    }
}
