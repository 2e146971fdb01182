using PrideLor.Client.Logic.TimeEgg;
using PrideLor.Client.Network.TimeEgg;
using UnityEngine;

/// <summary>
/// The time capsule button: its animation plays while a capsule may be opened.
/// </summary>
public class TimeEggBtn_Ctrl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_OpenAni;

    public void Init()
    {
        ChangeTimeEggAni();
    }

    public void ChangeTimeEggAni()
    {
        m_OpenAni.SetActive(TimeEggData.s_TimeEggs.Exists(egg => egg.m_EndTime == 0));
    }
}
