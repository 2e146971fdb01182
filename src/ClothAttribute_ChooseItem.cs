/*
 * Draws one attribute group as a row of sprites, from the sprite names the handbook data gives for
 * the group id.
 */
using UnityEngine;
using System.Collections.Generic;

using PrideLor.Client.Data.StaticData;

/// <summary>
/// One attribute group: the sprites of its attributes, a mark when chosen, grey when disabled.
/// </summary>
public class ClothAttribute_ChooseItem : MonoBehaviour
{
    [SerializeField] UISprite[]     m_SpriteAttr;
    [SerializeField] GameObject     m_GoChosen;

    public void InitAttributeTag(byte groupID, bool isChosen, bool isDisabled)
    {
        List<string> spriteNames = HandbookInfoMgr.GetGroupAttrSpriteNameByGroupID(groupID);
        for (int i = 0; i < m_SpriteAttr.Length; ++i)
        {
            // Slots past the group's sprite count are hidden; if the group has more sprites than
            // slots, the extra ones are not shown.
            m_SpriteAttr[i].gameObject.SetActive(i < spriteNames.Count);
            if (i < spriteNames.Count)
            {
                m_SpriteAttr[i].spriteName = spriteNames[i];
                // Disabled groups are greyed, not hidden; the chosen mark is set apart from this
                // and is skipped when it is not assigned.
                m_SpriteAttr[i].color = isDisabled ? Color.gray : Color.white;
            }
        }

        if (m_GoChosen != null)
        {
            m_GoChosen.SetActive(isChosen);
        }
    }
}
