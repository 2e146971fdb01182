using System.Collections.Generic;
using UnityEngine;

public class RoomUI_Control : UIWnd
{
    public static RoomUI_Control roomcontrol = null;

    private List<GameObject> m_PlayerDownLoadProgressBars = new List<GameObject>();

    protected override void Awake()
    {
        base.Awake();
        roomcontrol = this;
    }

    protected override void OnDestroy()
    {
        if (roomcontrol == this)
        {
            roomcontrol = null;
        }
        base.OnDestroy();
    }

    public void PlayVIPSound(bool bValid, int nLevel)
    {
        AudioClip clip = bValid && nLevel > 0 ? Resources.Load("Sound/vip_" + nLevel) as AudioClip : null;
        if (clip != null)
        {
            AudioSource source = GetComponent<AudioSource>();
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            source.clip = clip;
            source.Play();
        }
    }

    public void DestoryAllPlayerDownLoadProgressBar()
    {
        foreach (GameObject bar in m_PlayerDownLoadProgressBars)
        {
            Object.Destroy(bar);
        }
        m_PlayerDownLoadProgressBars.Clear();
    }
}
