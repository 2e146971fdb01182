/*
 * Shows an item's icon in a UITexture through IconLoader. LoadIcon releases any earlier icon, then
 * asks for the new texture asynchronously, and OnLoadIconEnd sets it once it arrives. RelaseIcon
 * hands the texture back and clears the image.
 */
using PrideLor.Client.Data.Item;
using PrideLor.Client.Loader;
using UnityEngine;

/// <summary>
/// An item's icon texture, loaded by the icon loader and given back on release.
/// </summary>
public class UIIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Texture;

    private string m_strIconName;

    public void LoadIcon(CItemInfo itemInfo)
    {
        // The earlier icon is released first, even when the new item has no icon, so the widget
        // ends up empty.
        RelaseIcon();
        if (itemInfo == null || string.IsNullOrEmpty(itemInfo.m_strIcon))
        {
            return;
        }
        m_strIconName = itemInfo.m_strIcon;
        IconLoader.LoadTextureAsync(m_strIconName, OnLoadIconEnd);
    }

    public void RelaseIcon()
    {
        if (m_strIconName != null)
        {
            IconLoader.ReleaseTexture(m_strIconName, OnLoadIconEnd);
            m_strIconName = null;
        }
        if (m_Texture != null)
        {
            m_Texture.mainTexture = null;
        }
    }

    private void OnLoadIconEnd(string textureName)
    {
        // The name check drops a callback for any icon other than the current one.
        if (m_Texture != null && textureName == m_strIconName)
        {
            m_Texture.mainTexture = IconLoader.GetTexture(textureName);
        }
    }
}
