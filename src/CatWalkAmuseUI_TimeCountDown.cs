using PrideLor.Client.Logic.CatWalk;
using UnityEngine;

/// <summary>
/// The seconds left until the catwalk fight, as the catwalk data counts them.
/// </summary>
public class CatWalkAmuseUI_TimeCountDown : MonoBehaviour
{
    [SerializeField]
    private UILabel m_Time;

    public void InitTimeCountDown()
    {
        m_Time.text = ((int)CatWalkData.nCountDown).ToString();
    }

    void Update()
    {
        InitTimeCountDown();
    }
}
