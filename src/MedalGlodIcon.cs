using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using UnityEngine;

/// <summary>
/// A medal over a player's name: its icon texture, loaded by name and freed again.
/// </summary>
public class MedalGlodIcon : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Icon;

    private string m_strIcon = string.Empty;

    public void InitIcon(string strIcon, GameLayer layer)
    {
        FreeResources();
        m_strIcon = strIcon;
        CommonFunc.SetLayer(gameObject, layer, true);
        IconLoader.LoadTextureAsync(strIcon, OnLoadIcon);
    }

    void OnLoadIcon(string strIcon)
    {
        m_Icon.mainTexture = IconLoader.GetTexture(strIcon);
    }

    public void FreeResources()
    {
        if (!string.IsNullOrEmpty(m_strIcon))
        {
            IconLoader.ReleaseTexture(m_strIcon, OnLoadIcon);
            m_Icon.mainTexture = null;
            m_strIcon = string.Empty;
        }
    }
}
