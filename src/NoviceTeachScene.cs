/*
 * Runs the novice-teaching story scene. PlayerEnterScene is a coroutine that puts the teacher's
 * and the main player's models onto stand objects, loads gender-specific style images, and hides
 * the main player. It then writes the gender and subtitle strings into PlayMaker FSMs and starts
 * the welcome sequence. It depends on NoviceTeachSceneBehaviour and CSceneBehaviour on the same
 * GameObject, which Awake caches, so every helper must run after Awake. StopNoviceTeach halts the
 * voice audio, both FSMs and the UI, and OnDestroy makes the main player visible again, undoing
 * the hiding done on entry.
 */
using LD = PrideLor;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Data.Configs;
using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Guide;
using PrideLor.Client.Loader;

// 新手教学剧情场景脚本管理
public class NoviceTeachScene : MonoBehaviour
{
    /// <summary>
    /// Holds the scene's stand objects, texture arrays, FSMs and UI; it must be present, because
    /// only StopNoviceTeach checks it for null.
    /// </summary>
    private NoviceTeachSceneBehaviour m_TeachSceneBehaviour;
    private CSceneBehaviour m_SceneBehaviour;

    void Awake()
    {
        // Both components are looked up on this same GameObject, so they must be attached next to
        // this script.
        m_TeachSceneBehaviour = gameObject.GetComponent<NoviceTeachSceneBehaviour>();
        m_SceneBehaviour = gameObject.GetComponent<CSceneBehaviour>();
    }

    void Start()
    {
        // Locks the scene camera as soon as the scene starts.
        m_SceneBehaviour.CameraFixed(true);

    }


    // 玩家进入场景
    public IEnumerator PlayerEnterScene()
    {
        // One variable is reused for each nested loading step; each inner iterator is stepped with
        // one MoveNext per frame until it is exhausted, so each step finishes before the next one
        // begins.
        IEnumerator itor = null;
        
        // 查找NPC玩家对象，并替换模型数据
        NovicePlayer teacherPlayer = NoviceTeachData.CreateTeacher();
        // StandNpcPlayer must have a slot 0; it is activated and then handed to ReplacePlayer as
        // the target for the teacher's model.
        m_TeachSceneBehaviour.StandNpcPlayer[0].gameObject.SetActive(true);
        itor = NoviceTeachData.ReplacePlayer(teacherPlayer.m_Player, m_TeachSceneBehaviour.StandNpcPlayer[0].gameObject, PhysicsType.NPCGuide);//暂时采用NPC物理特性=NPC对话使用
        while (itor.MoveNext())
        {
            yield return null;
        }
        // Once the teacher's model is on the stand, the temporary teacher player built by
        // CreateTeacher is released.
        itor = NoviceTeachData.DestroyPlayer(teacherPlayer);
        while (itor.MoveNext())
        {
            yield return null;
        }

        // 查找主角玩家对象，并替换模型数据
        m_TeachSceneBehaviour.StandMainPlayer.gameObject.SetActive(true);
        // The main player's data goes onto its own stand with the Player physics type, unlike the
        // NPC type used for the teacher.
        itor = NoviceTeachData.ReplacePlayer(CommonLogicData.MainPlayer, m_TeachSceneBehaviour.StandMainPlayer.gameObject, PhysicsType.Player);//新手教程专用

        while (itor.MoveNext())
        {
            yield return null;
        }

        // 加载流程使用png
        itor = LoadStyleTexture();
        while (itor.MoveNext())
        {
            yield return null;
        }

        // 隐藏玩家对象
        PlayerBase player = CommonLogicData.MainPlayer;
        // Hidden here and shown again in OnDestroy; both steps are skipped when there is no main
        // player.
        if (player != null)
        {
            player.IsToShow = false;
        }
        m_TeachSceneBehaviour.StandMainPlayer.gameObject.SetActive(false);

        // 设置主角性别
        SetSex(m_TeachSceneBehaviour.NoviceTeachCtrlFsm);
        // 设置字幕
        SetNoviceTeachTitles(m_TeachSceneBehaviour.NameFSM);

        // 启动教学流程
        m_TeachSceneBehaviour.StartWelcome();

        yield break;
    }

    // 更新主角服装
    private void MainPlayerTryOnCloth(List<uint> ids)
    {
        StartCoroutine(TryOnCloth(ids));
    }
    // 主角试穿服装
    private IEnumerator TryOnCloth(List<uint> ids)
    {
        // The loading indicator stays up for the whole try-on and is hidden only after the control
        // FSM has been sent finish_cloth.
        LoadingMgr.ShowLoading(true);
        IEnumerator itor = NoviceTeachData.TryCloth(ids);
        while (itor.MoveNext())
        {
            yield return null;
        }
        m_TeachSceneBehaviour.NoviceTeachCtrlFsm.SendEvent("finish_cloth");
        LoadingMgr.ShowLoading(false);
    }

    /// <summary>
    /// Pairs with the hiding in PlayerEnterScene, so the main player is visible again after this
    /// scene is destroyed.
    /// </summary>
    void OnDestroy()
    {
        // 显示玩家对象
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null)
        {
            player.IsToShow = true;
        }
    }

    // 设置玩家性别
    private void SetSex(PlayMakerFSM fsm)
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        if (fsm != null && player != null)
        {
            // Copies the role's IsBoy flag into the FSM's isBoy bool; nothing happens if either
            // the FSM or the main player is missing.
            FsmBool boolValue = fsm.FsmVariables.GetFsmBool("isBoy");
            boolValue.Value = player.RoleAttr.IsBoy;
        }
    }

    // 设置教学剧情字幕
    private void SetNoviceTeachTitles(PlayMakerFSM fsm)
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        if (fsm != null && player != null)
        {
            // Applies the game font to the UI object before the subtitle strings are set.
            GlobalFunc.SetFont(m_TeachSceneBehaviour.UIObject.gameObject);// 解决这里设置文字效果

            string npcname = SystemTips.GetTipsContent("Guide_NpcName");
            string rolename = player.RoleAttr.RoleName;

            FsmString fstr1 = fsm.FsmVariables.GetFsmString("txt1");
            FsmString fstr2 = fsm.FsmVariables.GetFsmString("txt2");
            FsmString fstr3 = fsm.FsmVariables.GetFsmString("txt3");
            FsmString fstr4 = fsm.FsmVariables.GetFsmString("txt4");

            // Each subtitle is formatted with a two-element argument array whose second entry is
            // the NPC name, except subtitle 3, which gets the player's role name.
            fstr1.Value = SystemTips.GetTipsContent("NoviceTeach_Subtitle_1", new string[] { string.Empty, npcname });
            fstr2.Value = SystemTips.GetTipsContent("NoviceTeach_Subtitle_2", new string[] { string.Empty, npcname });
            fstr3.Value = SystemTips.GetTipsContent("NoviceTeach_Subtitle_3", new string[] { string.Empty, rolename });
            fstr4.Value = SystemTips.GetTipsContent("NoviceTeach_Subtitle_4", new string[] { string.Empty, npcname });


            FsmString fstr_boy1 = fsm.FsmVariables.GetFsmString("boy-q1");
            FsmString fstr_boy2 = fsm.FsmVariables.GetFsmString("boy-q2");
            FsmString fstr_boy3 = fsm.FsmVariables.GetFsmString("boy-q3");

            FsmString fstr_girl1 = fsm.FsmVariables.GetFsmString("girl-q1");
            FsmString fstr_girl2 = fsm.FsmVariables.GetFsmString("girl-q2");
            FsmString fstr_girl3 = fsm.FsmVariables.GetFsmString("girl-q3");

            // All boy and girl question texts are filled, whatever the player's gender.
            fstr_boy1.Value = SystemTips.GetTipsContent("NoviceTeach_StyleBoy_1");
            fstr_boy2.Value = SystemTips.GetTipsContent("NoviceTeach_StyleBoy_2");
            fstr_boy3.Value = SystemTips.GetTipsContent("NoviceTeach_StyleBoy_3");

            fstr_girl1.Value = SystemTips.GetTipsContent("NoviceTeach_StyleGirl_1");
            fstr_girl2.Value = SystemTips.GetTipsContent("NoviceTeach_StyleGirl_2");
            fstr_girl3.Value = SystemTips.GetTipsContent("NoviceTeach_StyleGirl_3");
        }
    }
    // 停止剧情语音
    public void StopNoviceTeach()
    {
        // Looks for an AudioSource on this GameObject and stops it if there is one.
        AudioSource audioSource = gameObject.GetComponent<AudioSource>();
        if (audioSource != null)
        {
            audioSource.Stop();
        }

        // The behaviour steps are skipped when Awake found no NoviceTeachSceneBehaviour.
        if (m_TeachSceneBehaviour != null)
        {
            // 卡字幕会在场景里面游走,将其停止
            m_TeachSceneBehaviour.NameFSM.enabled = false;
            // 剧情流程
            m_TeachSceneBehaviour.NoviceTeachCtrlFsm.enabled = false;
            // 隐藏UI
            m_TeachSceneBehaviour.UIObject.SetActive(false);
        }
    }

    // 加载新手教学动画使用的图片
    private IEnumerator LoadCartoonTexture()
    {
        IEnumerator itor = null;

        // Uses the same load-then-assign pattern as LoadStyleTexture, but takes each entry's
        // texture name unchanged and does not resize the widget.
        NoviceUITexture[] arrayCartoon = m_TeachSceneBehaviour.ArrayCartoon;
        foreach (NoviceUITexture tex in arrayCartoon)
        {
            if (tex != null)
            {
                itor = UIWndLoader.LoadTexture(tex.m_strTexName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                // After loading, the texture is read back from the loader's cache; the widget is
                // left untouched if the cache has nothing or the entry has no UITexture.
                Texture texInCache = UIWndLoader.GetTexture(tex.m_strTexName);
                if (texInCache != null && tex.m_UITexture != null)
                {
                    tex.m_UITexture.mainTexture = texInCache;
                }
            }
        }
    }
    // 加载新手教学动画使用的图片
    private IEnumerator LoadStyleTexture()
    {
        IEnumerator itor = null;

        NoviceUITexture[] arrayStyle = m_TeachSceneBehaviour.ArrayStyle;

        string texName = string.Empty;
        PlayerBase player = CommonLogicData.MainPlayer;
        // Null entries in the array are skipped.
        foreach (NoviceUITexture tex in arrayStyle)
        {
            if (tex != null)
            {
                if (player != null)
                {
                    // The entry's m_strTexName is the suffix; the prefix comes from the scene
                    // behaviour and depends on the player's gender.
                    texName = GetStyleName(tex.m_strTexName, player.RoleAttr.IsBoy, m_TeachSceneBehaviour.BoyStyleTexNamePrefix, m_TeachSceneBehaviour.GirlStyleTexNamePrefix);
                }
                itor = UIWndLoader.LoadTexture(texName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                Texture texInCache = UIWndLoader.GetTexture(texName);
                if (texInCache != null && tex.m_UITexture != null)
                {
                    tex.m_UITexture.mainTexture = texInCache;
                    // Resizes the widget to the loaded texture's pixel size.
                    tex.m_UITexture.MakePixelPerfect();
                }
            }
        }
    }

    private string GetStyleName(string end, bool isBoy, string boyPrefix, string girlPrefix)// 加载男女专用形象流程图
    {
        // A boy gets BoyStyleTexNamePrefix + end, and a girl gets GirlStyleTexNamePrefix + end.
        return isBoy ? boyPrefix + end : girlPrefix + end;
    }
}
