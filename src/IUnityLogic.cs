using PrideLor.Client.Common;
using PrideLor.Client;
using PrideLor.Client.Logic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Item;
using UnityEngine;
using System.Collections;

/// <summary>
/// Unity提供给Lua的主逻辑
/// </summary>
public interface IUnityLogic
{
    /// <summary>
    /// 创建主角
    /// </summary>
    PlayerBase CreateRoleLogic(BriefAttr briefAttr, bool bVisible, 
                               NetReadBuffer itemBuf, NetReadBuffer geneBuf);

    /// <summary>
    /// 创建一个player逻辑
    /// </summary>
    PlayerBase CreateRoleLogic(PrideLor.Client.Common.BriefAttr briefAttr, bool bVisible, 
                               PrideLor.Client.Network.NetReadBuffer itemBuf, PrideLor.Client.Network.NetReadBuffer geneBuf,
                               bool dontDestroyOnLoad);

    /// <summary>
    /// 创建一个player逻辑
    /// </summary>
    PlayerBase CreateRoleLogic(GameObject targetObject, PrideLor.Client.Common.BriefAttr briefAttr, bool bVisible,
                     PrideLor.Client.Network.NetReadBuffer itemBuf, PrideLor.Client.Network.NetReadBuffer geneBuf,
                     bool dontDestroyOnLoad);

    /// <summary>
    /// 复制一个角色的数据
    /// </summary>
    /// <param name="srcPlayer">源角色</param>
    /// <param name="targetGO">复制目标的GameObject</param>
    /// <returns>新产生的实例</returns>
    PlayerBase CopyLogic(PlayerBase srcPlayer, GameObject targetGO);

    /// <summary>
    /// 返回世界场景
    /// </summary>
    IEnumerator BackToWorld(UIFlag flag, BackToWorldData data);

    /// <summary>
    /// 回到T字猫台场景
    /// </summary>
    IEnumerator SwitchToCatWalkMain();

    /// <summary>
    /// 是否在舞台里
    /// </summary>
    bool JudgeInStage();

    /// <summary>
    /// 是否处于直播间中, 不连接获取 
    /// </summary>
    bool JudgeInLiveRoom();

    /// <summary>
    /// 显示某个UI,会同步加载prefab,不在UI中调用
    /// </summary>
    void ShowUISync(UIFlag showID, object exData);

    /// <summary>
    /// 显示某个UI,会同步加载prefab,不在UI中调用
    /// </summary>
    void ShowUISync(UIFlag showID, object exData, UIFlag hideID);

    /// <summary>
    /// 显示某个UI,进行异步加载
    /// </summary>
    System.Collections.IEnumerator ShowUIAsync(UIFlag showID, object exData);

    /// <summary>
    /// 隐藏某个UI
    /// </summary>
    void HideUI(UIFlag hideID);

    /// <summary>
    /// 销毁所有的界面管理器
    /// </summary>
    System.Collections.IEnumerator DestoryAllUIAsync();


    /// <summary>
    /// 加载灯光秀特效预制体
    /// </summary>
    System.Collections.IEnumerator LoadMatch(byte[] stageInfo);

    /// <summary>
    /// 销毁各种UIManager
    /// </summary>
    void DestoryAllUI();

    /// <summary>
    /// 界面管理器接口，检查该ID的界面是否已经显示
    /// </summary>
    bool IsInShowUI(UIFlag uiFlag);

    /// <summary>
    /// 短暂浮出的一行文字
    /// </summary>
    void ShowToast(string toast);

    /// <summary>
    /// iOS保存图片
    /// </summary>
    void IOSSavePhotos(string path, string filename);

    /// <summary>
    /// 添加友盟事件统计
    /// </summary>
    void MobclickAgentEvent(string eventName);

    /// <summary>
    /// 添加Player脚本
    /// </summary>
    IPlayerMoveController AddMoveController(GameObject go);

    /// <summary>
    /// 添加动画事件
    /// </summary>   
    void AddAnimationEvent(string clipName, Animation ani, GameObject bindGo, GameObject target, string funcName);

    /// <summary>
    /// 添加UICamera脚本
    /// </summary>
    void AddUICamera(GameObject go);

    /// <summary>
    /// Coroutine that shows the scene switching screen, with an optional progress percentage.
    /// </summary>
    System.Collections.IEnumerator ShowSwitching(bool isShowProgress, int nPercentCount);

    /// <summary>
    /// Hides the screen shown by ShowSwitching.
    /// </summary>
    void HideSwitching();

    /// <summary>
    /// Adds the scene-type component for the given type and returns it.
    /// </summary>
    IScenceType AddCompent(ScenceType type);
}
