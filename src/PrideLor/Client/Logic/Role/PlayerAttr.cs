/*
 * Holds a player's role attributes as plain settable state: identity, line, level, currencies,
 * VIP, transform ids, cloth effect suits and tutorial progress. The only logic is a membership
 * test on the list of finished guides.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.Role
{
    /// <summary>
    /// A player's attributes: id, VIP state, cloth effect transform and suits, and finished guides.
    /// </summary>
    public class PlayerAttr
    {
        /// <summary>
        /// Guides the player has finished. HasFinishGuide searches it in order, so a duplicate
        /// entry changes nothing.
        /// </summary>
        public List<GuideType> m_ListFinishedGuide = new List<GuideType>();

        public uint RoleID { get; set; }

        public bool IsBoy { get; set; }

        public bool IsVIP { get; set; }

        public int VIPLevel { get; set; }

        public uint ClothEffectTransformID { get; set; }

        public uint TransformID { get; set; }

        /// <summary>
        /// Cloth effect suits keyed by a uint id.
        /// </summary>
        public Dictionary<uint, PlayerClothEffectSuit> m_DicClothEffectSuit = new Dictionary<uint, PlayerClothEffectSuit>();

        public string RoleName { get; set; }

        public string CurLineName { get; set; }

        public int CurLineID { get; set; }

        public bool EnableAudition { get; set; }

        public ushort Level { get; set; }

        public uint Money { get; set; }

        public uint Pt { get; set; }

        public uint PtTotal { get; set; }

        public uint PtBind { get; set; }

        public uint Change { get; set; }

        public bool HasFirstReCharge { get; set; }

        public bool CompleteTeachGuide { get; set; }

        public bool CompleteDanceAni { get; set; }

        // The function being unlocked now (0: none).
        public uint FunUnLockID { get; set; }

        /// <summary>
        /// False for a guide never added to the list.
        /// </summary>
        public bool HasFinishGuide(GuideType guideType)
        {
            return m_ListFinishedGuide.Contains(guideType);
        }
    }
}
