// Stand-in for NGUI's TweenAlpha: fades its object's widget (or panel) from 'from' to 'to'.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1.0f;
    public float to = 1.0f;

    public float alpha
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            UIPanel panel = GetComponent<UIPanel>();
            return widget != null ? widget.color.a : (panel != null ? panel.alpha : 1.0f);
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            UIPanel panel = GetComponent<UIPanel>();
            if (widget != null)
            {
                Color c = widget.color;
                c.a = value;
                widget.color = c;
            }
            else if (panel != null)
            {
                panel.alpha = value;
            }
        }
    }

    protected override void OnUpdate(float factor)
    {
        alpha = Mathf.Lerp(from, to, factor);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = tween.alpha;
        tween.to = alpha;
        return tween;
    }
}
