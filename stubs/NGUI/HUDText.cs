// Stand-in for HUD Text, NGUI's add-on for pop-up text: each text is a label, removed after its stay and fade.
using System.Collections.Generic;
using UnityEngine;

public class HUDText : MonoBehaviour
{
    private const float c_FadeTime = 3.0f;

    public UIFont font;

    private List<UILabel> m_Labels = new List<UILabel>();
    private List<float> m_EndTimes = new List<float>();

    public void Add(object obj, Color c, float stayDuration)
    {
        GameObject go = new GameObject("HUDText");
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        UILabel label = go.AddComponent<UILabel>();
        label.font = font;
        label.text = obj.ToString();
        label.color = c;
        m_Labels.Add(label);
        m_EndTimes.Add(Time.time + stayDuration + c_FadeTime);
    }

    /// <summary>
    /// Labels here neither rise nor fade as HUD Text's do; each just vanishes at its end time.
    /// </summary>
    void Update()
    {
        for (int i = m_Labels.Count - 1; i >= 0; --i)
        {
            if (Time.time >= m_EndTimes[i])
            {
                Destroy(m_Labels[i].gameObject);
                m_Labels.RemoveAt(i);
                m_EndTimes.RemoveAt(i);
            }
        }
    }
}
