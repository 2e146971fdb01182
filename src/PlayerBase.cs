using UnityEngine;
using PrideLor.Client.Logic.Role;

/// <summary>
/// A player in a scene, holding its role attributes.
/// </summary>
public class PlayerBase : MonoBehaviour
{
    private PlayerAttr m_RoleAttr = new PlayerAttr();

    public PlayerAttr RoleAttr
    {
        get { return m_RoleAttr; }
    }
}
