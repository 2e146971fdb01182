using UnityEngine;

/// <summary>
/// Shows the particles only inside the panel's clip height, so rows scrolled out of a chat panel draw no effects.
/// </summary>
public class ParticleShowAreaControl : MonoBehaviour
{
    public void CheckParticleShowArea(Camera cam, UIPanel panel, float rangeY)
    {
        if (panel == null)
        {
            return;
        }
        float halfHeight = panel.clipRange.w / 2;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            float y = ps.transform.position.y - panel.transform.position.y;
            ps.gameObject.SetActive(y >= rangeY - halfHeight && y <= rangeY + halfHeight);
        }
    }
}
