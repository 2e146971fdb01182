using UnityEngine;
using System.Collections;

using PrideLor.Client.Network.Item;

/// <summary>
/// A standalone model that wears one cloth part with its effect, for the effect previews.
/// </summary>
public class PartPlayer : MonoBehaviour
{
    private GameObject m_PartBody;

    public static PartPlayer CreatePartPlayer()
    {
        return new GameObject("PartPlayer").AddComponent<PartPlayer>();
    }

    /// <summary>
    /// Puts on the part in place of the one worn before; the part is there once the iterator ends.
    /// </summary>
    public IEnumerator Load(byte clothColor, string partRes, ItemCloth_Type clothPos, uint effectId, bool isBoy)
    {
        Release();
        yield return null;

        m_PartBody = new GameObject(partRes);
        m_PartBody.transform.parent = transform;
    }

    public void Release()
    {
        if (m_PartBody != null)
        {
            Object.Destroy(m_PartBody);
            m_PartBody = null;
        }
    }

    public void DestroyPlayer()
    {
        Release();
        Object.Destroy(gameObject);
    }
}
