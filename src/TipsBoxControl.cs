using PrideLor.Client.Logic.Tips;
using UnityEngine;

/// <summary>
/// The tips box window; its boxes are queued by TipsBoxMgr.
/// </summary>
public class TipsBoxControl : MonoBehaviour
{
    public static void ShowOKTipsBox(string content)
    {
        TipsBoxMgr.ShowOKTipsBox(content);
    }
}
