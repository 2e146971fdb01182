/*
 * Shows facial-expression sprites over characters in the catwalk scene, one at a time per role.
 * Each request is queued per role ID in m_dicRoleFacial. PlayFacialAni takes the next ID only when
 * that role has no entry in m_dicShowing, places a pooled sprite at the character's screen
 * position and starts its fade tween. When the fade finishes, OnTweenAlphaFinish returns the
 * sprite to the free pool and calls PlayFacialAni again, so a role's queue drains one expression
 * per fade. Every display needs the CatWalkScene found in Start.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client;
using PrideLor.Client.Data.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Datas;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Logic;
using PrideLor.Client.Data.Msg;

public class CatWalkPKUI_FacialExControl : MonoBehaviour 
{
    [SerializeField]
    private UISprite m_prePicFacialEx;
	[SerializeField]
	private Camera m_UICamera;
    
	/// <summary>
	/// Set in Start from the current scene. While it is null, PlayFacialAni returns before
	/// dequeuing, so requests stay queued.
	/// </summary>
	private CatWalkScene m_CatWalkScene;

    //每个角色待显示的表情序列
    //玩家角色使用当前自己角色的ID
    //AI角色使用0来标识
    private Dictionary<uint, Queue<byte>> m_dicRoleFacial = new Dictionary<uint, Queue<byte>>();

    //正在显示的表情
    private Dictionary<uint, UISprite> m_dicShowing = new Dictionary<uint, UISprite>();

    //空闲的表情
    private Queue<GameObject> m_queueFree = new Queue<GameObject>();

	private void Start()
	{
		if(CSceneBehaviour.Current!=null)
		{
			CatWalkScene gtCatWalkScene = CSceneBehaviour.Current.gameObject.GetComponent<CatWalkScene>();
			if(gtCatWalkScene!=null)
			{
				m_CatWalkScene=gtCatWalkScene;
			}
			else
			{
				Debug.LogError("CatWalkPKUI_FacialExControl Start,gtCatWalkScene can not be null.");
			}
		}
		else
		{
			Debug.LogError("CatWalkPKUI_FacialExControl Start,CSceneBehaviour.Current can not be null.");
		}
	}

    /// <summary>
    /// The role ID is read back from the sprite's GameObject name, which PlayFacialAni set to the
    /// role ID; a non-numeric name would make Convert.ToUInt32 throw. Removing the role from
    /// m_dicShowing first lets the following PlayFacialAni start that role's next queued
    /// expression.
    /// </summary>
    void OnTweenAlphaFinish(UITweener uiTween)
    {
        uint nRoleID = Convert.ToUInt32(uiTween.gameObject.name);
        m_dicShowing.Remove(nRoleID);
        FreeFacial(uiTween.gameObject);
        PlayFacialAni(nRoleID);
    }

    /// <summary>
    /// 响应ui表情按钮点击
    /// </summary>
    public void ClickFacialEx(byte nID)
    {
		// The main player's queue is created on first use. Clicks made while an expression is
		// showing wait in the queue and play in order, one after each fade ends.
		if (!m_dicRoleFacial.ContainsKey(CommonLogicData.MainPlayerID))
		{
			m_dicRoleFacial.Add(CommonLogicData.MainPlayerID, new Queue<byte>());
		}
		
		m_dicRoleFacial[CommonLogicData.MainPlayerID].Enqueue(nID);
		PlayFacialAni(CommonLogicData.MainPlayerID);
    }


    /// <summary>
    /// 响应ai表情消息发送
    /// </summary>
    private void OnMsgShowFacialEx(GameMsgBase msg)
    {
		if(m_CatWalkScene==null)
		{
			Debug.LogError("CatWalkPKUI_FacialExControl OnMsgShowFacialEx,m_CatWalkScene can not be null.");
			return;
		}

		uint nRoleID = 0;
		byte nID = 0;
        if (!m_dicRoleFacial.ContainsKey(nRoleID))
        {
            m_dicRoleFacial.Add(nRoleID, new Queue<byte>());
        }

        m_dicRoleFacial[nRoleID].Enqueue(nID);
        PlayFacialAni(nRoleID);
    }

    #region 表情播放

    /// <summary>
    /// 播放角色表情动画
    /// </summary>
    void PlayFacialAni(uint nRoleID)
    {
        if(m_CatWalkScene==null)
		{
			Debug.Log("CatWalkPKUI_FacialExControl PlayFacial,m_CatWalkScene can not be null.");
			return;
		}
		
        // Only one expression per role is shown at a time; later ones wait in the queue until
        // OnTweenAlphaFinish calls back.
        if (m_dicShowing.ContainsKey(nRoleID))
        {
            return;
        }
        if (m_dicRoleFacial.ContainsKey(nRoleID) &&
            m_dicRoleFacial[nRoleID].Count > 0)
        {
            // The ID is dequeued before the player and sprite lookups, so if either fails this
            // expression is dropped. The rest of the queue then waits for the next PlayFacialAni
            // call for that role.
            byte nID = m_dicRoleFacial[nRoleID].Dequeue();
	        PlayerBase gtPerson =m_CatWalkScene.GetPlayerBaseByRoleID(nRoleID);
            if (gtPerson != null)
            {				
                UISprite gtSprite = GetEmptyFacial();
                if (gtSprite != null)
                {
                    gtSprite.spriteName = "titai_bq_" + nID.ToString("00");
                    gtSprite.MakePixelPerfect();
                    // The name is how OnTweenAlphaFinish later recovers the role ID.
                    gtSprite.name = nRoleID.ToString();
					// 屏幕空间坐标
					Vector3 v3WorldPos = m_CatWalkScene.MainCamera.WorldToScreenPoint(gtPerson.transform.position);
					// UI空间坐标
					Vector3 v3UiPos = m_UICamera.ScreenToWorldPoint(v3WorldPos);
					// The position goes from world to screen with the scene camera, then from
					// screen to world with the UI camera. Only x and y follow the character; the
					// sprite keeps its own depth.
					v3UiPos.z=gtSprite.transform.position.z;
                    gtSprite.transform.position = v3UiPos;
                    TweenAlpha tweenAlpha = gtSprite.GetComponent<TweenAlpha>();
                    if (tweenAlpha != null)
                    {
                        // Reset before Play, so a reused sprite fades from the tween's start
                        // again.
                        tweenAlpha.Reset();
                        tweenAlpha.Play(true);
                    }
                    else
                    {
                        Debug.LogWarning("CatWalkPKUI_FacialExControl PlayFacial, TweenAlpha is null.");
                    }
                    gtSprite.gameObject.SetActive(true);
                    m_dicShowing.Add(nRoleID, gtSprite);
                }
                else
                {
                    Debug.LogError("CatWalkPKUI_FacialExControl PlayFacial, gtSprite can not be null.");
                }
            }
            else
            {
                Debug.LogError("CatWalkPKUI_FacialExControl PlayFacial, PlayerBase can not be null.");
            }
        }
    }

    /// <summary>
    /// 取得一个空闲表情
    /// </summary>
    UISprite GetEmptyFacial()
    {
        GameObject gtNode = null;
        // Reuses a freed sprite when one is available. Otherwise it clones the prefab under this
        // object and wires the clone's fade-finished callback, by name, to OnTweenAlphaFinish;
        // pooled sprites already carry that wiring from when they were created.
        if (m_queueFree.Count == 0)
        {
            gtNode = (GameObject)Instantiate(m_prePicFacialEx.gameObject);
            if (gtNode != null)
            {
                gtNode.transform.parent = transform;
                TweenAlpha tweenAlpha = gtNode.GetComponent<TweenAlpha>();
				tweenAlpha.eventReceiver=this.gameObject;
				tweenAlpha.callWhenFinished="OnTweenAlphaFinish";
            }
        }
        else
        {
            gtNode = m_queueFree.Dequeue();
        }
        UISprite gtResultSprite = gtNode.GetComponent<UISprite>();
        gtResultSprite.MakePixelPerfect();
        return gtResultSprite;
    }

    /// <summary>
    /// 释放表情
    /// </summary>
    /// <param name="objSprite"></param>
    void FreeFacial(GameObject objSprite)
    {
        // The sprite is deactivated and pooled rather than destroyed, so later expressions reuse
        // it.
        objSprite.SetActive(false);
        m_queueFree.Enqueue(objSprite);
    }

    /// <summary>
    /// 释放所有表聊
    /// </summary>
    void ReleaseAllFacialEx()
    {
        // Destroys both the showing and the pooled sprites, emptying m_dicShowing and m_queueFree.
        // The per-role queues in m_dicRoleFacial are left unchanged.
        foreach (KeyValuePair<uint, UISprite> kv in m_dicShowing)
        {
            DestroyObject(kv.Value.gameObject);
        }
        m_dicShowing.Clear();
        while (true)
        {
            if (m_queueFree.Count == 0)
            {
                break;
            }
            GameObject objFree = m_queueFree.Dequeue();
            DestroyObject(objFree);
        }
    }

    #endregion
}
