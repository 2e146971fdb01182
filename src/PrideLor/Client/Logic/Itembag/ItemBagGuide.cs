/*
 * Tracks where the bag's storage guide is and which item it is about, and shows the shared guide
 * arrow from DynamicPrefabMgr. The two finger forms pass a screen rectangle by its top-left and
 * bottom-right corners; the arrow form gives only a dock and a direction. Every form skips showing
 * when the arrow is null.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Logic.Prefab;
using UnityEngine;

namespace PrideLor.Client.Logic.Itembag
{
    /// <summary>
    /// The bag's guide on storing items: its step, the item it is about, and its arrow on a cell.
    /// </summary>
    public class ItemBagGuide
    {
        public enum ItemBagGuideStep
        {
            None,
            BagStartLongPress,
            MoveItemToStorage,
            CancelMove,
        }

        /// <summary>
        /// Nothing in this class changes it; it stays None until set from outside.
        /// </summary>
        public ItemBagGuideStep mCurStep = ItemBagGuideStep.None;

        /// <summary>
        /// Held here for callers; the show methods never read it.
        /// </summary>
        public uint GuideItem { get; set; }

        /// <summary>
        /// The long-press form only forwards, so it shows exactly what ShowGuideWithFinger shows.
        /// </summary>
        public void ShowGuideWithLongPrees(Transform dock, Vector3 screenPosTL, Vector3 screenPosBR, GuideArrowDir dir, GameLayer layer)
        {
            ShowGuideWithFinger(dock, screenPosTL, screenPosBR, dir, layer);
        }

        public void ShowGuideWithFinger(Transform dock, Vector3 screenPosTL, Vector3 screenPosBR, GuideArrowDir dir, GameLayer layer)
        {
            GuideArrowCtrl arrow = DynamicPrefabMgr.Instance.GuideArrow;
            if (arrow != null)
            {
                arrow.AttachGuideArrow(dock, dir, screenPosTL, screenPosBR, layer);
            }
        }

        public void ShowGuideWithArrow(Transform dock, GuideArrowDir dir, GameLayer layer)
        {
            GuideArrowCtrl arrow = DynamicPrefabMgr.Instance.GuideArrow;
            if (arrow != null)
            {
                arrow.AttachGuideArrow(dock, dir, layer);
            }
        }
    }
}
