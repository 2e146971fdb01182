/*
 * Moves a camera's viewport from m_From to m_To over m_Duration seconds. Play rewinds the tween
 * and sets the start rect at once, Update advances it each frame, and Apply lerps all four rect
 * components with the same t.
 */
using UnityEngine;

/// <summary>
/// Moves a camera's view rect between two rects over the duration, as in the catwalk's split-screen cut.
/// </summary>
public class TweenCameraViewRectMoveControl : MonoBehaviour
{
    [SerializeField]
    private Camera m_Camera;
    [SerializeField]
    private Rect m_From = new Rect(0, 0, 1, 1);
    [SerializeField]
    private Rect m_To = new Rect(0, 0, 1, 1);
    [SerializeField]
    private float m_Duration = 0.5f;

    /// <summary>
    /// A negative value means idle, and Update does nothing while it is negative.
    /// </summary>
    private float m_fTime = -1;

    public void Play()
    {
        m_fTime = 0;
        Apply(0);
    }

    void Update()
    {
        if (m_fTime < 0)
        {
            return;
        }
        m_fTime += Time.deltaTime;
        // A duration of zero or less jumps straight to m_To. With a duration of 0.5, after 0.25 s
        // t is 0.5, so an x going from 0 to 0.5 is at 0.25.
        float t = m_Duration > 0 ? Mathf.Clamp01(m_fTime / m_Duration) : 1;
        Apply(t);
        if (t >= 1)
        {
            m_fTime = -1;
        }
    }

    private void Apply(float t)
    {
        if (m_Camera != null)
        {
            m_Camera.rect = new Rect(Mathf.Lerp(m_From.x, m_To.x, t), Mathf.Lerp(m_From.y, m_To.y, t),
                Mathf.Lerp(m_From.width, m_To.width, t), Mathf.Lerp(m_From.height, m_To.height, t));
        }
    }
}
