using PrideLor.Client.Logic.MsgBox;
using UnityEngine;

/// <summary>
/// The message box button; it hangs under the dock of the window that shows it, with the number of entries.
/// Its tap lists the entries by title (a row each, named by its place); a row's tap takes the entry out and opens it.
/// </summary>
public class MsgBoxUI_BoxCtrl : MonoBehaviour
{
    private static GameObject s_Button = null;

    public static void AttachMsgBox(Transform dock)
    {
        DettachMsgBox();
        s_Button = new GameObject("MsgBox");
        s_Button.AddComponent<UILabel>();
        s_Button.AddComponent<MsgBoxUI_BoxCtrl>();
        s_Button.transform.parent = dock;
    }

    public static void DettachMsgBox()
    {
        if (s_Button != null)
        {
            Destroy(s_Button);
            s_Button = null;
        }
    }

    void Update()
    {
        GetComponent<UILabel>().text = MsgBoxData.m_ListMsgBoxInfo.Count.ToString();
    }

    void OnClick()
    {
        CloseList();
        for (int i = 0; i < MsgBoxData.m_ListMsgBoxInfo.Count; i++)
        {
            GameObject row = new GameObject(i.ToString());
            row.transform.parent = transform;
            row.AddComponent<UILabel>().text = MsgBoxData.m_ListMsgBoxInfo[i].m_strTitle;
            UIButtonMessage button = row.AddComponent<UIButtonMessage>();
            button.target = gameObject;
            button.functionName = "OnClickEntry";
        }
    }

    void OnClickEntry(GameObject row)
    {
        MsgBoxInfo info = MsgBoxData.m_ListMsgBoxInfo[int.Parse(row.name)];
        MsgBoxData.m_ListMsgBoxInfo.Remove(info);
        CloseList();
        if (info.m_Target != null)
        {
            info.m_Target.SendMessage(info.m_strFuncName, info.m_Data);
        }
        else
        {
            UIMgr.ShowUISync(info.m_UIFlag, info.m_Data);
        }
    }

    private void CloseList()
    {
        foreach (Transform row in transform)
        {
            Destroy(row.gameObject);
        }
    }
}
