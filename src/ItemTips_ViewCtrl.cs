/*
 * Pops up a tip label on the left or right of a target. A side setter writes the text, shrinks the
 * tip, disables its collider and moves a list of objects to that side's positions. ShowTips then
 * scales the tip up with iTween and enables the collider, and HideTips disables the collider and
 * scales the tip back down. Calling a side setter before ShowTips gives the animation its
 * near-zero starting scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemTips_ViewCtrl : MonoBehaviour 
{
    [SerializeField] GameObject         m_GoTips;
    [SerializeField] BoxCollider        m_ColliderTips;     // 点击关闭tips使用
    [SerializeField] UILabel            m_LabelTips;        // 属性名称
    [SerializeField] UISprite           m_SpriteArrow;      // tips箭头
    [SerializeField] List<GameObject>   m_ListGameObject = new List<GameObject>();
    [SerializeField] List<Vector3>      m_ListLeftPos = new List<Vector3>();
    [SerializeField] List<Vector3>      m_ListRightPos = new List<Vector3>();
    #region 外部接口
    public void SetLeftTips(string tips)
    {
        InitTips(tips);

        // 调整物体X坐标
        for (int i = 0; i < m_ListGameObject.Count; ++i)
        {
            GameObject go = m_ListGameObject[i];
            // Positions are matched to objects by index. An object with no entry keeps its current
            // position.
            if (go != null && i < m_ListLeftPos.Count)
            {
                go.transform.localPosition = m_ListLeftPos[i];
            }
        }

        // 调整tips箭头
        m_SpriteArrow.transform.localEulerAngles = Vector3.zero;
    }

    // 按自己意思定义tips方向
    public void SetRightTips(string tips)
    {
        // Works the same as SetLeftTips, but uses the right-side positions. It also turns the
        // arrow 180 degrees about Y, where the left side resets the arrow's rotation to zero.
        InitTips(tips);

        // 调整物体X坐标
        for (int i = 0; i < m_ListGameObject.Count; ++i)
        {
            GameObject go = m_ListGameObject[i];
            if (go != null && i < m_ListRightPos.Count)
            {
                go.transform.localPosition = m_ListRightPos[i];
            }
        }

        // 调整tips箭头
        m_SpriteArrow.transform.localEulerAngles = new Vector3(0, -180, 0);
    }

    // 开启tips：初始0.1缩放
    public void ShowTips()
    {
        // 显示的时候开关碰撞：因为当tips显示一半，下面Trigger开关碰撞会将列表设为false，不会激活
        m_ColliderTips.enabled = true;

        // The tip starts at 0.001 on X and Y with Z fixed at 1. It grows to full size over 0.5
        // seconds with an overshooting ease.
        m_GoTips.transform.localScale = new Vector3(0.001f, 0.001f, 1);

        Hashtable args = new Hashtable();
        args["time"] = 0.5f;
        args["easetype"] = iTween.EaseType.easeOutBack;
        args["x"] = 1f;
        args["y"] = 1f;
        iTween.ScaleTo(m_GoTips, args);
    }    

    public void HideTips()
    {
        // 隐藏的时候关闭碰撞：因为便于rootmgr公共trigger判断
        m_ColliderTips.enabled = false;

        Hashtable args = new Hashtable();
        args["time"] = 0.2f;
        args["easetype"] = iTween.EaseType.linear;
        // Shrinks back to the same near-zero scale that ShowTips and InitTips start from, over 0.2
        // seconds at a constant rate.
        args["x"] = 0.001f;
        args["y"] = 0.001f;
        iTween.ScaleTo(m_GoTips, args);
    }

    void InitTips(string tips)
    {
        // 设置说明
        m_LabelTips.text = tips;

        // 设置背景为最小
        m_GoTips.transform.localScale = new Vector3(0.001f, 0.001f, 1);

        // 关闭触发器使用的碰撞盒
        m_ColliderTips.enabled = false;
    }
	#endregion
}
