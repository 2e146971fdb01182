using UnityEngine;

/// <summary>
/// Shows the particles under this object only while they lie inside the panel's clip height, so
/// effects of rows scrolled out of a chat panel are not drawn over the rest of the window.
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
