using System.Collections.Generic;
using System.Text;
using PrideLor.Client.Logic.DanceGroup;
using UnityEngine;

/// <summary>
/// The fairy land storage box: the items the group has won and their counts.
/// </summary>
public class DanceGroupFairyStorage : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelItems;

    public void Show()
    {
        StringBuilder rows = new StringBuilder();
        foreach (KeyValuePair<uint, ushort> item in DanceGroupFairyData.m_DicStorageItems)
        {
            rows.Append(item.Key).Append(" x").Append(item.Value).Append('\n');
        }
        m_LabelItems.text = rows.ToString();
        gameObject.SetActive(true);
    }

    private void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
