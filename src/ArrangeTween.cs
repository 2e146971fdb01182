using UnityEngine;

/// <summary>
/// A bag cell's tween into arrange mode: the tweeners on its object play from the start, or stop where they are.
/// </summary>
public class ArrangeTween : MonoBehaviour
{
    public void Play()
    {
        foreach (UITweener tween in GetComponentsInChildren<UITweener>())
        {
            tween.Reset();
            tween.Play(true);
        }
    }

    public void Stop()
    {
        foreach (UITweener tween in GetComponentsInChildren<UITweener>())
        {
            tween.enabled = false;
        }
    }
}
