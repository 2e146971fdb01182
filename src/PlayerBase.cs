using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Logic.Role;
using UnityEngine;

/// <summary>
/// A player in a scene: its attributes, its body, and what hangs on it (vehicle, chat bubble).
/// </summary>
public class PlayerBase : MonoBehaviour
{
    private PlayerAttr m_RoleAttr = null;
    private PlayerItem m_RoleItem = null;
    private GameObject m_RoleBody = null;
    private GameObject m_Vehicle = null;
    private GameObject m_ChatBubble = null;
    private byte m_PlayerMoveType = 0;
    private PlayerStyleType m_CurrentStyle = PlayerStyleType.None;
    private bool m_bIsToShow = true;

    public PlayerAttr RoleAttr
    {
        get { return m_RoleAttr; }
        set { m_RoleAttr = value; }
    }

    public PlayerItem RoleItem
    {
        get { return m_RoleItem; }
        set { m_RoleItem = value; }
    }

    public GameObject RoleBody
    {
        get { return m_RoleBody; }
        set { m_RoleBody = value; }
    }

    public byte PlayerMoveType
    {
        get { return m_PlayerMoveType; }
        set { m_PlayerMoveType = value; }
    }

    public PlayerStyleType CurrentStyle
    {
        get { return m_CurrentStyle; }
        set { m_CurrentStyle = value; }
    }

    /// <summary>
    /// Whether the body is shown.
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

    /// <summary>
    /// Null until the body is created.
    /// </summary>
    public PlayerPivot RolePivot
    {
        get { return m_RoleBody != null ? m_RoleBody.GetComponent<PlayerPivot>() : null; }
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
            GameObject lookCamera = new GameObject("PivotLookCamera");
            lookCamera.transform.parent = m_RoleBody.transform;
            m_RoleBody.AddComponent<PlayerPivot>().PivotLookCamera = lookCamera.transform;
        }
        m_RoleBody.SetActive(bVisible);
        yield break;
    }

    public IEnumerator DestroyPlayer()
    {
        Destroy(gameObject);
        yield break;
    }
}
