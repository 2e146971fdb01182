/*
 * Shows the head icon for a role's sex: the boy or girl icon name set in the inspector is loaded
 * asynchronously into the texture. Each init releases the previous icon first, and a release also
 * clears the texture.
 */
using PrideLor.Client.Loader;
using UnityEngine;

/// <summary>
/// A role's head icon: the boy's or girl's head picture on a texture, loaded by name from the icons.
/// </summary>
public class HeadIconTexture : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Texture = null;
    [SerializeField]
    private string m_strBoyIcon = null;
    [SerializeField]
    private string m_strGirlIcon = null;

    private string m_strIcon = null;

    public void InitHeadIcon(uint nRoleID, bool isBoy)
    {
        ReleaseHeadIcon();
        m_strIcon = isBoy ? m_strBoyIcon : m_strGirlIcon;
        if (!string.IsNullOrEmpty(m_strIcon))
        {
            IconLoader.LoadTextureAsync(m_strIcon, OnIconLoaded);
        }
    }

    public void ReleaseHeadIcon()
    {
        if (!string.IsNullOrEmpty(m_strIcon))
        {
            // Released with the same callback that was given to the load; an empty name means
            // nothing was loaded, so nothing is released.
            IconLoader.ReleaseTexture(m_strIcon, OnIconLoaded);
        }
        m_strIcon = null;
        if (m_Texture != null)
        {
            m_Texture.mainTexture = null;
        }
    }

    private void OnIconLoaded(string strIcon)
    {
        if (m_Texture != null)
        {
            m_Texture.mainTexture = IconLoader.GetTexture(strIcon);
        }
    }
}
