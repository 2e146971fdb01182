/*
 * Shows the result of a cloth-effect replace or level-up. OnShowWnd restarts PrepareWnd with the
 * window's ExData. PrepareWnd rebuilds a PartPlayer, activates the effect for the result type and
 * loads the main player's item of the given type with the given effect. It then hands the player
 * to the preview and marks the window ready. OnHideWnd stops the coroutine, destroys the player
 * and broadcasts the close message.
 */
using UnityEngine;
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic.UI;
using PrideLor.Client.Logic.Cloth;
using PrideLor.Client.Loader;
using PrideLor.Client.Network.Item;

public class UIClothEffectSucCtrl : UIWnd
{
    [SerializeField]
    private ClothEffect_PreviewCtrl m_Preview;

    [SerializeField]
    private GameObject m_EffectLevelUp;    
    
    [SerializeField]
    private GameObject m_EffectReplace;

    private PartPlayer m_PartPlayer;

    public override void OnShowWnd(WndData wndData)
    {
        // Stopping first keeps two PrepareWnd runs from working on the same m_PartPlayer when the
        // window is shown again.
        StopCoroutine("PrepareWnd");
        StartCoroutine("PrepareWnd", wndData.ExData);
    }

    public override void OnHideWnd()
    {
        StopCoroutine("PrepareWnd");
        DestroyPlayer();
        Messenger.Broadcast("Close_ClothEffectSuc", MessengerMode.DONT_REQUIRE_LISTENER);
        base.OnHideWnd();
    }

    IEnumerator PrepareWnd(object exData)
    {
        // Frees any player left from an earlier showing before creating a new one.
        DestroyPlayer();
        m_PartPlayer = PartPlayer.CreatePartPlayer();

        ClothEffectSucWndParm parm = exData as ClothEffectSucWndParm;
        if (parm != null)
        {
            // Both effects are turned off first; a result type other than LevelUp or Replace
            // leaves both off.
            m_EffectLevelUp.SetActive(false);
            m_EffectReplace.SetActive(false);
            if (parm.m_SucType == ClothEffectSucType.LevelUp)
            {
                m_EffectLevelUp.SetActive(true);
            }
            else if (parm.m_SucType == ClothEffectSucType.Replace)
            {
                m_EffectReplace.SetActive(true);
            }

            PlayerBase MainPlayer = CommonLogicData.MainPlayer;
            if (MainPlayer != null && MainPlayer.RoleItem != null)
            {
                CItemBase itemBase = MainPlayer.RoleItem.GetItemByType(parm.m_ItemType);
                if (itemBase != null)
                {
                    // The part resource name is the item's atlas name with ".clh" appended.
                    string partRes = itemBase.ItemInfo.m_strAtlas + ".clh";

                    IEnumerator itor = m_PartPlayer.Load(itemBase.ItemInfo.m_ClothColor, partRes, (ItemCloth_Type)itemBase.ItemInfo.GetClothPos(), parm.m_EffectId, MainPlayer.RoleAttr.IsBoy);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                    m_Preview.Show((ItemCloth_Type)(int)itemBase.ItemInfo.GetClothPos(), m_PartPlayer, 10f);

                    // Set only when the item is found, so a missing item never marks the window
                    // ready.
                    ReadyShow = true;
                }
            }
            else
            {
                // Reached when there is no main player or it has no role items.
                Debug.LogError("UIClothEffectSucCtrl PrepareWnd, NewPlayer can not be null.");
            }
        }
    }

    /// <summary>
    /// Safe to call repeatedly; the null check and reset make later calls do nothing.
    /// </summary>
    void DestroyPlayer()
    {
        if (m_PartPlayer != null)
        {
            m_PartPlayer.DestroyPlayer();
            m_PartPlayer = null;
        }
    }

    void OnClickClose()
    {
        UIMgr.HideUI(UIID);
    }
}
