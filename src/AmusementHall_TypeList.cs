/*
 * Fills the scene type grid for the AmusementHall_Create control with every amusement scene,
 * ordered by theme status. Awake sets the grid offset and attaches data once. InitTypeList empties
 * the grid, resets the scroll position and adds the sorted scenes, while ClearTypeList only
 * empties the grid and resets the position.
 */
using System.Collections.Generic;
using PrideLor.Client.Data.Amusement;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Logic.Amusement;
using PrideLor.Client.Logic.ThemeCheck;
using UnityEngine;

public class AmusementHall_TypeList : MonoBehaviour
{
    /*** Unity设置参数 Start ***/

    [SerializeField] private AmusementHall_Create m_Control;
    [SerializeField] private UIDraggablePanel m_DragPanel;
    [SerializeField] private UIDraggableGrid m_TypeGrid;
    [SerializeField] private Vector3 m_Shifting = Vector3.zero;

    /*** Unity设置参数 End ***/

    //初始化设置
    private void Awake()
    {
        m_TypeGrid.InitOffset(m_Shifting);
        // Attach order matters, because AmusementHall_TypeItem.OnCellCreate reads the drag panel
        // at index 1.
        m_TypeGrid.AttachData(m_Control);
        m_TypeGrid.AttachData(m_DragPanel);
    }

    public void InitTypeList()
    {
        m_TypeGrid.ClearData();
        m_TypeGrid.RefreshGrid();
        m_DragPanel.ResetPosition();

        List<AmusementSceneData> sceneList = GetAmusementSceneList();

        for (int i = 0; i < sceneList.Count; ++i)
        {
            m_TypeGrid.AddData(sceneList[i]);
        }

        m_TypeGrid.RefreshGrid();
    }

    //获取排序之后的列表
    private List<AmusementSceneData> GetAmusementSceneList()
    {
        // The list is reordered in place: claimed theme scenes come first, then normal scenes,
        // then unclaimed theme scenes, each group keeping its source order. For example, [N1, U1,
        // C1, N2] becomes [C1, N1, N2, U1]. The list from AmusementMgr is cleared and refilled, so
        // the returned reference is that same list.
        List<AmusementSceneData> tmpList = AmusementMgr.GetAllAmusementSceneList();

        List<AmusementSceneData> normalList = new List<AmusementSceneData>();
        List<AmusementSceneData> themeListActive = new List<AmusementSceneData>();
        List<AmusementSceneData> themeListUnActive = new List<AmusementSceneData>();

        AmusementSceneData data = null;
        var themeCheck = new AmusementThemeCheck();

        for (int i = 0; i < tmpList.Count; i++)
        {
            data = tmpList[i];

            if (themeCheck.IsThemeScene(data.m_SceneID))
            {
                if (themeCheck.HasGetThemeScene(data.m_SceneID))
                {
                    themeListActive.Add(data);
                }
                else
                {
                    themeListUnActive.Add(data);
                }
            }
            else
            {
                normalList.Add(data);
            }
        }

        tmpList.Clear();

        tmpList.AddRange(themeListActive);
        tmpList.AddRange(normalList);
        tmpList.AddRange(themeListUnActive);

        return tmpList;
    }

    //外部调用
    public void ClearTypeList()
    {
        m_TypeGrid.ClearData();
        m_TypeGrid.RefreshGrid();
        m_DragPanel.ResetPosition();
    }
}
