/*
 * Shows the cloth-effect marker for an item: whether it appears, which of three backgrounds is
 * active, an optional seal icon loaded asynchronously and a level sprite. Each Show overload first
 * calls Init, which releases the previous icon and resets the state. It then sets mShow,
 * mCanReplace, mEffectLevel and mSealTextureName from item data and static effect tables, and
 * _ShowUI applies those fields to the widgets. Hide only releases the icon.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Misc;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Loader;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Network.NPC;
using PrideLor.Client.Network.Lobby;
using PrideLor.Client.Data.Cloth;
using PrideLor.Client.Data.StaticData;

public class UIClothEffectSign : MonoBehaviour 
{
    [SerializeField]
    private GameObject m_EffectRoot;

    [SerializeField]
    private GameObject m_bgAll;
    
    [SerializeField]
    private GameObject m_bgCloth;

    [SerializeField]
    private GameObject m_bgSeal;

    [SerializeField]
    private UITexture m_IconSeal;

    [SerializeField]
    private UISprite m_SpriteEffectLevel;

    [SerializeField]
    private Texture2D m_IconDefaultTexture;

    /// <summary>
    /// A level of 0 means no level; _ShowUI then hides the level sprite and picks the cloth-only
    /// background.
    /// </summary>
    private ushort mEffectLevel = 0;
    private bool mShow = false;
	private bool mCanReplace = false;

    /// <summary>
    /// Non-null only while an icon is loading or loaded; ReleaseIcon uses it to release the
    /// texture.
    /// </summary>
    private string mSealTextureName;

    /// <summary>
    /// A replaceable cloth is always shown. It gets an icon and level only when it is an equipment
    /// item whose effect id is found. Other items are shown only if their seal can be expanded,
    /// with the level taken from the seal table.
    /// </summary>
    public void Show(CItemBase itemBase)
    {
        Init();
        if (itemBase != null && itemBase.ItemInfo != null)
        {
		    mCanReplace = CanReplace(itemBase.ItemInfo);
		    if(mCanReplace)
		    {
		        mShow = true;
		        CEquipItem equipItem = itemBase as CEquipItem;
		        if (equipItem != null)
		        {
		            ClothEffectInfo clothEffectInfo = GetClothEffectInfo(equipItem.m_EffectId);
		            if (clothEffectInfo != null)
		            {
		                mSealTextureName = GetIconRes(clothEffectInfo.m_RelatedItemId);
		                mEffectLevel = clothEffectInfo.m_Level;
		            }
		        }
		    }
		    else
		    {
	            if (itemBase.ItemInfo.IsEffectSealExpandable())
	            {
	                mShow = true;
		            mEffectLevel = GetEffectLevelBySealItemType(itemBase.ItemInfo.m_nType);
	            }
		    }	
        }
        _ShowUI();		
    }

    /// <summary>
    /// Same as the item overload but reads the effect id from the info itself. A replaceable cloth
    /// with no effect record is still shown through the colour check, with no icon and level 0.
    /// </summary>
    public void Show(CItemInfo itemInfo)
    {
        Init();
        if (itemInfo != null)
        {
		    mCanReplace = CanReplace(itemInfo);
		    if(mCanReplace)
		    {
                ClothEffectInfo clothEffectInfo = GetClothEffectInfo(itemInfo.m_nClothEffect);
                if (clothEffectInfo != null)
                {
                    mShow = true;
                    mSealTextureName = GetIconRes(clothEffectInfo.m_RelatedItemId);
                    mEffectLevel = clothEffectInfo.m_Level;
                }
                else
                {
			        if(itemInfo.m_ClothColor > 0 && itemInfo.m_ClothColor <= 7)
			        {
			            mShow = true;
			        }
                }
		    }
		    else
		    {
	            if (itemInfo.IsEffectSealExpandable())
	            {
	                mShow = true;
		            mEffectLevel = GetEffectLevelBySealItemType(itemInfo.m_nType);
	            }
		    }
        }
        _ShowUI();
    }

    public void Hide()
    {
        ReleaseIcon();
    }

    /// <summary>
    /// Returns null when the item id is unknown, which leaves the seal icon hidden.
    /// </summary>
    private string GetIconRes(uint itemId)
    {
         CItemInfo itemIno = ItemDataMgr.GetByID(itemId);
         if(itemIno != null)
         { 
            return itemIno.m_strIcon;
         }
         return null;
    }

    /// <summary>
    /// Puts the default texture back before releasing, and releases only when a name was actually
    /// loaded.
    /// </summary>
    private void ReleaseIcon()
    {
        if (m_IconSeal != null)
        {
            m_IconSeal.mainTexture = m_IconDefaultTexture;            
            if (mSealTextureName != null)
            {
                IconLoader.ReleaseTexture(mSealTextureName, OnLoadIconEnd);
            }
        }
        mSealTextureName = null;         
    }

    private void Init()
    {
        ReleaseIcon();
        mShow = false;
        mEffectLevel = 0;
        mCanReplace = false;
        mSealTextureName = null;
    }

    /// <summary>
    /// Background choice when shown: replaceable with a level selects bgAll, replaceable without a
    /// level selects bgCloth, and anything not replaceable selects bgSeal whatever its level. Null
    /// widget references are skipped.
    /// </summary>
    private void _ShowUI()
    {
        if (m_EffectRoot != null)
        {
            m_EffectRoot.SetActive(mShow);
        }

        if (mShow)
        {
		    bool hasEffectLevel = mEffectLevel != 0; 
            bool showAll = mCanReplace && hasEffectLevel;
            bool showCloth = mCanReplace && (!hasEffectLevel);
            bool showSeal = !mCanReplace;
            
		    if (m_bgAll != null)
		    {
		        m_bgAll.SetActive(showAll);
		    }
                
		    if (m_bgCloth != null)
		    {
		        m_bgCloth.SetActive(showCloth);                    
		    }

		    if (m_bgSeal != null)
		    {
		        m_bgSeal.SetActive(showSeal);                    
		    }

            if (m_IconSeal != null)
            {
                m_IconSeal.gameObject.SetActive(mSealTextureName != null);

                if (mSealTextureName != null)
                {
                    // OnLoadIconEnd assigns the texture once loading finishes.
                    IconLoader.LoadTextureAsync(mSealTextureName, OnLoadIconEnd);
                }
            }

		    if(m_SpriteEffectLevel != null)
		    {
		        m_SpriteEffectLevel.gameObject.SetActive(hasEffectLevel);
                if(hasEffectLevel)
                {
			        // The sprite name is built from the level, so level 3 gives "fys_3". The scale
			        // is then taken from that sprite in the atlas.
			        string spriteName = "fys_" + mEffectLevel;
			        m_SpriteEffectLevel.spriteName = spriteName;
			        m_SpriteEffectLevel.transform.localScale = GlobalFunc.SpriteScale(m_SpriteEffectLevel.atlas, spriteName);
                }
		    }
        }
    }

    void OnLoadIconEnd(string textureName)
    {
        if (m_IconSeal != null)
        {        
            Texture tex = IconLoader.GetTexture(textureName);
            if (tex != null)
            {
                m_IconSeal.mainTexture = tex;
            }
        }
    }

    /// <summary>
    /// Returns 0 when the seal type has no record, which _ShowUI treats as having no level.
    /// </summary>
    private ushort GetEffectLevelBySealItemType(uint sealItemType)
    {
        ClothEffectSealInfo clothEffectSealInfo = EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectSealInfo(sealItemType);
            if(clothEffectSealInfo != null)
            {
                return clothEffectSealInfo.Level;
            }
            return 0;
    }

    private ClothEffectInfo GetClothEffectInfo(uint effectID)
    {
        return  EffectInfoMgr.m_ClothEffectStaticDataMgr.GetClothEffectInfoByEffectId(effectID);
    }

    /// <summary>
    /// True only for cloth that is not an old-effect cloth and whose colour is 1 to 7 inclusive;
    /// colours 0 and 8 both give false.
    /// </summary>
    private bool CanReplace(CItemInfo itemInfo)
    {
        bool canReplace = false;
        if(itemInfo != null &&
            itemInfo.IsCloth() &&
            !itemInfo.m_bIsOldEffectCloth)
        {
			if(itemInfo.m_ClothColor > 0 && itemInfo.m_ClothColor <= 7)
			{
			    canReplace = true;
			}
        }
        
        return canReplace;
    }
}
