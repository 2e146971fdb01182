using UnityEngine;

public class LiveRoomUI_Ctrl : UIWnd
{
    public static LiveRoomUI_Ctrl roomcontrol = null;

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
}
