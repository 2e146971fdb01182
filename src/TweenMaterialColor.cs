/*
 * Animates one channel of a material's colour from m_From to m_To over m_Duration seconds and
 * leaves the other channels as they are. InitTween stops any running tween and sets the start
 * value, Play sets the start value and starts the tween, and Update lerps the channel each frame
 * until t reaches 1.
 */
using UnityEngine;

/// <summary>
/// Tweens one channel of a material's colour; InitTween puts the channel at its start value.
/// </summary>
public class TweenMaterialColor : MonoBehaviour
{
    [SerializeField]
    private Material m_Material;
    [SerializeField]
    private TweenColorType m_ColorType = TweenColorType.A;
    [SerializeField]
    private float m_From;
    [SerializeField]
    private float m_To = 1;
    [SerializeField]
    private float m_Duration = 1;

    /// <summary>
    /// A negative value means no tween is running, and Update skips the frame.
    /// </summary>
    private float m_fTime = -1;

    public void InitTween()
    {
        m_fTime = -1;
        SetChannel(m_From);
    }

    public void Play()
    {
        m_fTime = 0;
        SetChannel(m_From);
    }

    void Update()
    {
        if (m_fTime < 0)
        {
            return;
        }
        m_fTime += Time.deltaTime;
        // A duration of zero or less sets m_To on the first frame. With a duration of 1 and values
        // from 0 to 1, 0.3 s in, the channel is 0.3.
        float t = m_Duration > 0 ? Mathf.Clamp01(m_fTime / m_Duration) : 1;
        SetChannel(Mathf.Lerp(m_From, m_To, t));
        if (t >= 1)
        {
            m_fTime = -1;
        }
    }

    private void SetChannel(float value)
    {
        if (m_Material == null)
        {
            return;
        }
        // The whole colour is read first so the channels that are not tweened keep their values
        // when it is written back.
        Color color = m_Material.color;
        switch (m_ColorType)
        {
            case TweenColorType.R:
                color.r = value;
                break;
            case TweenColorType.G:
                color.g = value;
                break;
            case TweenColorType.B:
                color.b = value;
                break;
            // Covers A and any other enum value.
            default:
                color.a = value;
                break;
        }
        m_Material.color = color;
    }
}
