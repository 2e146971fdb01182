/*
 * Keeps the most recently awoken CommonUI alive across scene loads and exposes its serialized
 * player title, chat bubble and atlas through static properties. Each property returns null before
 * any instance has run Awake and after OnDestroy clears the shared reference. UIiTweenParm only
 * carries a pair of from/to vectors.
 */
using UnityEngine;

public class UIiTweenParm : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
}

public class CommonUI : MonoBehaviour {
    
    [SerializeField]
    private PlayerTitle m_PlayerTitle;

    [SerializeField]
    private ChatBubble m_ChatBubble = null;

    [SerializeField]
    private UIAtlas m_AtlasCommonUIPic;

    private static CommonUI mInstance = null;

    public static UIAtlas AtlasCommonUIPic
    {
        get 
        {
            if (mInstance != null)
            {
                return mInstance.m_AtlasCommonUIPic; 
            }
            return null; 
        }
       
    }
    
    public static PlayerTitle PlayerTitle
    {
        get 
        { 
            if (mInstance != null)
            {
                return mInstance.m_PlayerTitle; 
            }
            return null; 
        }
    }

    public static ChatBubble ChatBubble
    {
        get 
        {
            if (mInstance != null)
            {
                return mInstance.m_ChatBubble; 
            }
            return null; 
        }
    }

    /// <summary>
    /// The last instance to run Awake replaces the shared reference, and DontDestroyOnLoad keeps
    /// its GameObject through scene changes.
    /// </summary>
    void Awake()
    {
        mInstance = this;       
        DontDestroyOnLoad(this.gameObject);
    }

    void OnDestroy()
    {
        mInstance = null;        
    }
}
