/*
 * Displays one selectable amusement scene in a draggable type grid, driven by the grid's cell
 * callbacks. When it is shown with new scene data, it stores the scene, starts an asynchronous
 * icon load behind a loading texture, and sets the theme state. LoadIconFinish then swaps in the
 * loaded texture or the default one. Hiding releases the icon registration made with the same
 * callback and clears the stored scene so the next show reloads it. SetThemeState uses
 * AmusementThemeCheck to dim the icon and pick a tip for theme scenes.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Amusement;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.ThemeCheck;
using UnityEngine;

public class AmusementHall_TypeItem : MonoBehaviour
{
    /*** Unity设置参数 Start ***/

    [SerializeField] private UITexture m_RoomIcon;
    [SerializeField] private GameObject m_LoadingTexture;
    [SerializeField] private Texture2D m_DefaultTex;
    [SerializeField] private UIDragPanelContents m_DragContent;
    [SerializeField] private GameObject m_LockTips;

    [SerializeField] private UILabel m_LabelCreateThemeTips;

    /*** Unity设置参数 End ***/

    public int m_SceneID;
    public AmusementSceneData m_SceneInfo;

    private void EnableLoadingTexture(bool isEnable)
    {
        m_LoadingTexture.SetActive(isEnable);
    }

    private void SetRoomType(AmusementSceneData info)
    {
        if (info != null)
	    {
            m_SceneInfo = info;
            m_SceneID = info.m_SceneID;

            EnableLoadingTexture(true);
            // The loading texture stays visible until LoadIconFinish runs, which falls back to
            // m_DefaultTex when no texture is returned.
            IconLoader.LoadTextureAsync(info.m_IconName, LoadIconFinish);
	    }

        SetThemeState(info);
    }

    //初始化
    private void OnCellCreate(List<object> attachData)
    {
        // Index 1 matches the second AttachData call in AmusementHall_TypeList.Awake, which passes
        // the drag panel; index 0 holds the create control.
        UIDraggablePanel drag = (UIDraggablePanel)attachData[1];
        m_DragContent.draggablePanel = drag;
    }

    private void OnCellAdd()
    {
        GlobalFunc.SetFont(gameObject);
    }

    //监听房间
    private void OnCellShow(object refreshData)
    {
        AmusementSceneData sceneData = (AmusementSceneData)refreshData;

        if (sceneData != null)
        {
            // The icon reloads only for a different object or scene ID, so showing the same data
            // again keeps the current icon.
            if (m_SceneInfo == null || m_SceneInfo != sceneData || m_SceneID != (byte)sceneData.m_SceneID)
            {
                SetRoomType(sceneData);
            }
        }
    }

    private void OnCellHide()
    {
        if (m_SceneInfo != null)
        {
            // The release uses the same icon name and callback that were passed to
            // LoadTextureAsync. Clearing m_SceneInfo forces the next OnCellShow to reload.
            IconLoader.ReleaseTexture(m_SceneInfo.m_IconName, LoadIconFinish);
            m_SceneInfo = null;
        }

        SetDefaultTexture();
    }

    private void SetDefaultTexture()
    {
        m_RoomIcon.mainTexture = m_DefaultTex;
    }

    private void LoadIconFinish(string strIcon)
    {
        Texture tex = IconLoader.GetTexture(strIcon);

        if (tex != null)
        {
            m_RoomIcon.mainTexture = tex;
        }
        else
        {
            SetDefaultTexture();
        }

        EnableLoadingTexture(false);
    }

    /// <summary>
    /// 显示场景主题状态
    /// </summary>
    private void SetThemeState(AmusementSceneData data)
    {
        bool isTheme = false;
        bool bsConvert = false;
        bool isAquire = false;

        // Null data leaves all three flags false, which gives the full-alpha non-theme look.
        if (data != null)
        {
            var themeCheck = new AmusementThemeCheck();

            isTheme = themeCheck.IsThemeScene(data.m_SceneID);
            bsConvert = themeCheck.HasApplyClothEffectTransform(data.m_SceneID);
            isAquire = themeCheck.HasGetThemeScene(data.m_SceneID);
        }

        //喷漆图标
        if (m_LockTips != null)
        {
            m_LockTips.SetActive(isTheme && !isAquire);
        }

        //主题场景未领取时 显示特效换场景未激活
        //未领取变灰 不可点击
        Color c = m_RoomIcon.color;
        c.a = 1;
        // Alpha is lowered only inside this block, so when the label is not set the icon stays
        // fully opaque.
        if (m_LabelCreateThemeTips)
        {
            m_LabelCreateThemeTips.gameObject.SetActive(false);

            if (isTheme)
            {
                if (!isAquire)
                {
                    c.a = 0.5f;
                    m_LabelCreateThemeTips.gameObject.SetActive(true);
                    m_LabelCreateThemeTips.text = SystemTips.GetTipsContent("Amusement_Lock"); //"领取场景后享受创建主题房间";
                }
                else if (bsConvert)
                {
                    m_LabelCreateThemeTips.text = SystemTips.GetTipsContent("Amusement_CreateThemeRoom");
                    m_LabelCreateThemeTips.gameObject.SetActive(true);
                }
                else
                {
                    c.a = 0.5f;
                    m_LabelCreateThemeTips.gameObject.SetActive(true);
                    m_LabelCreateThemeTips.text = SystemTips.GetTipsContent("Amusement_TransformLockTips"); //"激活服装后享受主题房间特效";
                }
            }
        }
        m_RoomIcon.color = c;
    }
}
