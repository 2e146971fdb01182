/*
 * Shows one transform entry in its basic state. InitUI activates the object, asks a theme check
 * whether a cloth effect suit exists for the entry's transform ID and whether that ID is the
 * current one, then sets the labels, icons and markers from those answers. AlphaValue reads the
 * normal marker set there, giving 0.4 for locked entries. Hide deactivates the object; Release
 * frees both icons.
 */
using UnityEngine;
using PrideLor.Client.Network.Player;
using PrideLor.Client.Logic.ThemeCheck;

public class UITransformItemBasicState : UITransformItemState
{
    [SerializeField]
    private UIIcon m_Icon;

    [SerializeField]
    private UIIcon m_SealIcon;

    [SerializeField]
    private UILabel m_LabelName;

    [SerializeField]
    private GameObject m_LockSign;

    [SerializeField]
    private GameObject m_Normal;

    [SerializeField]
    private UILabel m_LabelNameCondtion;

    [SerializeField]
    private GameObject m_CurTransform;

    /// <summary>
    /// Each item creates its own check, used only in InitUI.
    /// </summary>
    private TransformThemeCheck m_TransformThemeCheck = new TransformThemeCheck();

    public override UITransformItemState.EState State
    {
        get
        {
            return UITransformItemState.EState.Basic;
        }
    }

    public override float AlphaValue
    {
        get
        {
            if (this.m_Normal.activeSelf)
            {
                return 1f;
            }
            return 0.4f;
        }
    }

    public override void InitUI(TransformUIInfo info)
    {
        base.gameObject.SetActive(true);
        // With null info the object is still activated, but no widget is updated.
        if (info != null)
        {
            // An entry is unlocked whenever the check returns a suit for its ID; a null suit
            // leaves it locked.
            bool isUnlocked = false;
            bool isCurrent = this.m_TransformThemeCheck.GetCurrentClothEffectTransformID() == info.ClothEffectTransformID;
            PlayerClothEffectSuit clothEffectSuit = this.m_TransformThemeCheck.GetClothEffectSuit(info.ClothEffectTransformID);
            if (clothEffectSuit != null)
            {
                isUnlocked = true;
            }
            // Only one of the two name labels is written, so the other keeps any text it had
            // before.
            if (isUnlocked)
            {
                this.m_LabelName.text = info.TransformName;
            }
            else
            {
                this.m_LabelNameCondtion.text = info.TransformName;
            }
            this.m_Icon.LoadIcon(info.ItemInfo);
            this.m_SealIcon.LoadIcon(info.SealItemInfo);
            this.m_Normal.SetActive(isUnlocked);
            this.m_LockSign.SetActive(!isUnlocked);
            this.m_CurTransform.SetActive(isCurrent);
        }
    }

    public override void Hide()
    {
        base.gameObject.SetActive(false);
    }

    public override void Release()
    {
        this.m_Icon.RelaseIcon();
        this.m_SealIcon.RelaseIcon();
    }
}
