// Stand-in for the fairy land scene's level map: its level icons and their touch input belong to the scene, which is not written.
using PrideLor.Client.Common;
using UnityEngine;

public class FairyOperation : MonoBehaviour
{
    public void Init(int curLevel, int maxLevel, Callback<int> onClickLevel, Callback<bool> onShowReturn)
    {
    }

    public void Refresh(int curLevel)
    {
    }

    public void ReturnCurLevel()
    {
    }
}
