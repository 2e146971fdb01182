using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Role;
using PrideLor.Client.Network.Item;
using UnityEngine;

/// <summary>
/// A player in a scene: its attributes, its body, and what hangs on it (vehicle, chat bubble).
/// </summary>
public class PlayerBase : MonoBehaviour
{
    private PlayerAttr m_RoleAttr = null;
    private GameObject m_RoleBody = null;
    private GameObject m_Vehicle = null;
    private GameObject m_ChatBubble = null;
    private GameObject m_VIPEnterRoomEffect = null;
    private GameObject m_VIPIcon = null;
    private GameObject m_VIPAnimation = null;
    private bool m_bIsToShow = true;
    private Dictionary<ItemCloth_Type, GameObject> m_BodyParts = new Dictionary<ItemCloth_Type, GameObject>();

    private RolePivot m_RolePivot = null;

    public PlayerMovementMotor MovementMotor { get; } = new PlayerMovementMotor();

    public RolePivot RolePivot
    {
        get
        {
            if (m_RolePivot == null)
            {
                m_RolePivot = new RolePivot(transform);
            }
            return m_RolePivot;
        }
    }

    public PlayerAttr RoleAttr
    {
        get { return m_RoleAttr; }
        set { m_RoleAttr = value; }
    }

    public PlayerItem RoleItem { get; set; }

    public GameObject RoleBody
    {
        get { return m_RoleBody; }
        set { m_RoleBody = value; }
    }

    public byte PlayerMoveType { get; set; }

    public PlayerStyleType CurrentStyle { get; set; }

    /// <summary>
    /// Whether the body is shown; a body loaded later is shown when this is set, whatever the load asks.
    /// </summary>
    public bool IsToShow
    {
        get { return m_bIsToShow; }
        set
        {
            m_bIsToShow = value;
            if (m_RoleBody != null)
            {
                m_RoleBody.SetActive(value);
            }
        }
    }

    public void ChangeCurrentLayer(GameLayer bodyLayer, GameLayer uiLayer)
    {
        gameObject.layer = (int)bodyLayer;
        if (m_RoleBody != null)
        {
            m_RoleBody.layer = (int)bodyLayer;
        }
        if (m_ChatBubble != null)
        {
            m_ChatBubble.layer = (int)uiLayer;
        }
    }

    public void HideChatBubble()
    {
        if (m_ChatBubble != null)
        {
            m_ChatBubble.SetActive(false);
        }
    }

    public IEnumerator UnloadVehicleAsync(bool isChangeVehicle)
    {
        if (m_Vehicle != null)
        {
            Destroy(m_Vehicle);
            m_Vehicle = null;
        }
        yield break;
    }

    public IEnumerator CreatePhysics(bool bVisible, PhysicsType physicsType, byte modelIndex)
    {
        if (m_RoleBody == null)
        {
            m_RoleBody = new GameObject(physicsType.ToString() + "_" + modelIndex);
            m_RoleBody.transform.parent = transform;
        }
        m_RoleBody.SetActive(bVisible);
        yield break;
    }

    /// <summary>
    /// Builds the body wearing the cloths, one part a slot, each part named by its resource.
    /// </summary>
    public IEnumerator CreatePhysics(bool bVisible, Dictionary<ItemCloth_Type, string> dicCloths)
    {
        if (m_RoleBody == null)
        {
            m_RoleBody = new GameObject("Body");
            m_RoleBody.transform.parent = transform;
        }
        foreach (KeyValuePair<ItemCloth_Type, string> cloth in dicCloths)
        {
            SetBodyPart(cloth.Key, cloth.Value);
        }
        m_RoleBody.SetActive(bVisible || m_bIsToShow);
        yield break;
    }

    /// <summary>
    /// Takes every cloth part off the body.
    /// </summary>
    public IEnumerator RevertBodyAsync(bool bVisible)
    {
        foreach (GameObject part in m_BodyParts.Values)
        {
            Destroy(part);
        }
        m_BodyParts.Clear();
        if (m_RoleBody != null)
        {
            m_RoleBody.SetActive(bVisible || m_bIsToShow);
        }
        yield break;
    }

    /// <summary>
    /// Puts the item's part on its slot in place of the part there; onLoaded is called when it is on.
    /// </summary>
    public IEnumerator LoadBodyPartAsync(uint nItemID, ItemCloth_Type clothPos, string strResName, Callback onLoaded, bool bVisible)
    {
        if (m_RoleBody != null)
        {
            SetBodyPart(clothPos, strResName);
            m_RoleBody.SetActive(bVisible || m_bIsToShow);
        }
        if (onLoaded != null)
        {
            onLoaded();
        }
        yield break;
    }

    private void SetBodyPart(ItemCloth_Type clothPos, string strResName)
    {
        GameObject part;
        if (m_BodyParts.TryGetValue(clothPos, out part))
        {
            Destroy(part);
        }
        part = new GameObject(strResName);
        part.transform.parent = m_RoleBody.transform;
        m_BodyParts[clothPos] = part;
    }

    public void SetRoleAttrVIPInfo(bool bIsVIP, int nVIPLevel)
    {
        if (m_RoleAttr != null)
        {
            m_RoleAttr.IsVIP = bIsVIP;
            m_RoleAttr.VIPLevel = nVIPLevel;
        }
    }

    /// <summary>
    /// Shows the VIP icon of the player's level over it, or takes it off when it is not VIP.
    /// </summary>
    public void RefreshVIPIcon()
    {
        m_VIPIcon = RefreshVIPObject(m_VIPIcon, "VIPIcon_");
    }

    /// <summary>
    /// Plays the VIP animation of the player's level on it, or stops it when it is not VIP.
    /// </summary>
    public void RefreshVIPAnimation()
    {
        m_VIPAnimation = RefreshVIPObject(m_VIPAnimation, "VIPAnimation_");
    }

    private GameObject RefreshVIPObject(GameObject current, string strPrefix)
    {
        if (current != null)
        {
            Destroy(current);
        }
        if (m_RoleAttr == null || !m_RoleAttr.IsVIP)
        {
            return null;
        }
        GameObject vipObject = new GameObject(strPrefix + m_RoleAttr.VIPLevel);
        vipObject.transform.parent = transform;
        return vipObject;
    }

    /// <summary>
    /// A VIP player's entrance effect in a room, of its VIP level; nothing for others.
    /// </summary>
    public IEnumerator LoadVIPEnterRoomEffectAsync()
    {
        UnloadVIPEnterRoomEffect();
        if (m_RoleAttr != null && m_RoleAttr.IsVIP)
        {
            m_VIPEnterRoomEffect = new GameObject("VIPEnterRoomEffect_" + m_RoleAttr.VIPLevel);
            m_VIPEnterRoomEffect.transform.parent = transform;
        }
        yield break;
    }

    public void UnloadVIPEnterRoomEffect()
    {
        if (m_VIPEnterRoomEffect != null)
        {
            Destroy(m_VIPEnterRoomEffect);
            m_VIPEnterRoomEffect = null;
        }
    }

    public void DestroyUIRoleCamera()
    {
        Transform roleCamera = transform.Find("UIRoleCamera");
        if (roleCamera != null)
        {
            Destroy(roleCamera.gameObject);
        }
    }

    public IEnumerator DestroyPlayer()
    {
        Destroy(gameObject);
        yield break;
    }
}
