using UnityEngine;

/// <summary>
/// The effect shown when a match's show time begins.
/// </summary>
public class CShowTimeFx : MonoBehaviour
{
    public void Play()
    {
        gameObject.SetActive(true);
        Animation ani = GetComponent<Animation>();
        if (ani != null)
        {
            ani.Play();
        }
    }
}
