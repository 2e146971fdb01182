using PrideLor.Client.Logic.Friend;
using UnityEngine;

/// <summary>
/// The menu of what can be done to a selected player; one button per option, in OptionType order.
/// </summary>
public class FriendUI_OptionList : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_OptionButtons;

    [HideInInspector]
    public FriendInfo m_CurSelFriend;
    [HideInInspector]
    public FriendType m_CurSelFriendType;

    /// <summary>
    /// Shows the menu at the anchor with only the given options' buttons.
    /// </summary>
    public void Show(OptionType[] options, Transform anchor)
    {
        for (int i = 0; i < m_OptionButtons.Length; i++)
        {
            m_OptionButtons[i].SetActive(System.Array.IndexOf(options, (OptionType)i) >= 0);
        }
        transform.position = anchor.position;
        gameObject.SetActive(true);
    }
}
