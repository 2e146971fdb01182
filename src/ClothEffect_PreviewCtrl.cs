using UnityEngine;

using PrideLor.Client.Network.Item;

/// <summary>
/// Shows a part player on its dock, turning it by the given speed in degrees a second.
/// </summary>
public class ClothEffect_PreviewCtrl : MonoBehaviour
{
    [SerializeField] Transform      m_PlayerDock;

    PartPlayer      m_Player;
    float           m_RotateSpeed;

    public void Show(ItemCloth_Type clothType, PartPlayer player, float rotateSpeed = 0f)
    {
        gameObject.SetActive(true);
        m_Player = player;
        m_RotateSpeed = rotateSpeed;
        if (player != null)
        {
            player.transform.parent = m_PlayerDock;
            player.transform.localPosition = Vector3.zero;
            player.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if (m_Player != null && m_RotateSpeed != 0f)
        {
            Vector3 angles = m_Player.transform.localEulerAngles;
            angles.y += m_RotateSpeed * Time.deltaTime;
            m_Player.transform.localEulerAngles = angles;
        }
    }
}
