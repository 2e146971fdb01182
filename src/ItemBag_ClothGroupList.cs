/*
 * Fills the draggable grid of cloth group cells from ClothGroupData.m_listClothGroup. Awake
 * attaches the panel first and the draggable panel second, the order the cells read them in.
 * InitClothGroupList rebuilds all entries, while RefreshClothGroupList only redraws the existing
 * ones.
 */
using UnityEngine;
using PrideLor.Client.Network.Item;
using PrideLor.Client.Logic.Cloth;
using System.Collections.Generic;
using PrideLor.Client.Common.Messengers;

public class ItemBag_ClothGroupList : MonoBehaviour {

    [SerializeField]
    private ItemBag_ClothGroup m_Control;

    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    [SerializeField]
    private UIDraggableGrid m_DragGrid;

    [SerializeField]
    private Vector3 m_Shifting = Vector3.zero;

    void Awake()
    {
        m_DragGrid.InitOffset(m_Shifting);
        m_DragGrid.AttachData(m_Control);
        m_DragGrid.AttachData(m_DragPanel);
    }

    public void InitClothGroupList()
    {
        // Clears and redraws the grid first so old cells go away, then adds each group and redraws
        // once.
        m_DragGrid.ClearData();
        m_DragGrid.RefreshGrid();

        m_DragPanel.ResetPosition();

        List<ClothGroupInfo> list = ClothGroupData.m_listClothGroup;

        for (int i = 0; i < list.Count; i++)
        {
            m_DragGrid.AddData(list[i]);
        }
        m_DragGrid.RefreshGrid();
    }

    public void RefreshClothGroupList()
    {
        m_DragGrid.RefreshGrid();
    }
}
