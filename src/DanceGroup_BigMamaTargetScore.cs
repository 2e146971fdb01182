using PrideLor.Client.Common;
using PrideLor.Client.Logic.DanceGroup;
using PrideLor.Client.Logic.Room;
using UnityEngine;

/// <summary>
/// The boss event's target score; shown only in a boss event room.
/// </summary>
public class DanceGroup_BigMamaTargetScore : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelTarget;

    public void InitBigMamaTarget()
    {
        bool bBigMama = RoomData.RoomType == CreateRoomType.BigMama;
        gameObject.SetActive(bBigMama);
        if (bBigMama)
        {
            m_LabelTarget.text = DanceGroupBigMamaData.m_nTargetScore.ToString();
        }
    }
}
