/*
 * Collects the inspector references for a two-player catwalk scene and exposes each through a
 * read-only property. These cover the main and per-player camera nodes, tween-driven and
 * clip-driven camera animations, round-end and result clips for a boy and a girl figure, win/lose
 * and movement positions, follow spots and the left and right PlayMaker state machines. No logic
 * runs here: callers read the properties to drive the scene. The three small serializable classes
 * exist so nested groups of cameras and animation nodes can be edited as arrays in the inspector.
 */
using UnityEngine;

/// <summary>
/// Bundles several view-rect tween controls so one array entry can move several cameras together.
/// </summary>
[System.Serializable]
public class TweenCameraGroup
{
    public TweenCameraViewRectMoveControl[] m_CameraAni;
}
/// <summary>
/// One clip-driven camera unit: the Animation that plays it, plus an anchor transform and a look-at
/// transform.
/// </summary>
[System.Serializable]
public class CameraAniNode
{
    public Animation m_AniCamera;          //动画播放者
    public Transform m_TransCameraAnchor;
    public Transform m_TransCameraLookAt;
}
/// <summary>
/// An ordered set of camera nodes, so one pack can drive several cameras at once.
/// </summary>
[System.Serializable]
public class CameraAniPack
{
    public CameraAniNode[] m_ArrCameraAniNode;
}
public class CatWalkSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    private Camera m_MainCamera;
    [SerializeField]
    private CameraAniNode m_ResultAniPackCamera;            //游戏正真结束时播放动画

    /// <summary>
    /// The four result clip arrays are kept separate by winner or loser and by boy or girl. Nothing
    /// here makes their lengths match, so callers picking an index must respect each array's own
    /// length.
    /// </summary>
    [SerializeField]
    private AnimationClip[] m_ResultAniClipWinBoy;         //胜方男友动画
    [SerializeField]
    private AnimationClip[] m_ResultAniClipWinGirl;        //胜方女友动画
    [SerializeField]
    private AnimationClip[] m_ResultAniClipLoseBoy;        //败方男友动画
    [SerializeField]
    private AnimationClip[] m_ResultAniClipLoseGirl;       //败方女友动画

    /// <summary>
    /// The win and lose stand points are arrays set in the inspector. Their pairing with the result
    /// clips is left to callers.
    /// </summary>
    [SerializeField]
    private Transform[] m_TransWinPos;
    [SerializeField]
    private Transform[] m_TransLosePos;

    [SerializeField]
    private AnimationClip[] m_RoundEndAniClipBoy;          //小回合结束时播放的动画 ， True 是把男友头像动画时的动画 False 是把女友头像动画时的动画
    [SerializeField]
    private AnimationClip[] m_RoundEndAniClipGirl;         //小回合结束时播放的动画 ， True 是把男友头像动画时的动画 False 是把女友头像动画时的动画

    /// <summary>
    /// Entries are whole groups, so a single index can start several camera tweens together. The
    /// Out array works the same way for the end of the game.
    /// </summary>
    [SerializeField]
    private TweenCameraGroup[] m_CamerAniIn;             //游戏开始时Tween摄像机动画
    [SerializeField]
    private TweenCameraGroup[] m_CamerAniOut;            //游戏结束时Tween摄像机动画

    [SerializeField]
    private Transform m_TransCameraMain;                 //主摄像机节点
    [SerializeField]
    private Transform m_TransCameraLeft;                 //左玩家摄像机节点
    [SerializeField]
    private Transform m_TransCameraRight;                //右玩家摄像机节点

    /// <summary>
    /// Left and right sides each have their own PlayMaker FSM, so the two players' behaviour runs
    /// independently.
    /// </summary>
    [SerializeField]
    private PlayMakerFSM m_FsmLeftCatWalk;               // 左方的行为状态机
    [SerializeField]
    private PlayMakerFSM m_FsmRightCatWalk;              // 右方的行为状态机

    [SerializeField]
    private GameObject m_ObjBoy;                  // 男友动画
    [SerializeField]
    private GameObject m_ObjGirl;                 // 女友动画

    /// <summary>
    /// One shared hide point serves both the boy and the girl object.
    /// </summary>
    [SerializeField]
    private Transform m_TransHide;                       // 男女友隐藏位置

    [SerializeField]
    private Transform m_TransLeftMovePos0;               // 男女友显示位置X轴向左靠攻击
    [SerializeField]
    private Transform m_TransLeftMovePos1;               // 男女友显示位置X轴向左靠指引
    [SerializeField]
    private Transform m_TransLeftMovePos2;               // 男女友显示位置X轴向左踢划牌子
    /// <summary>
    /// Unlike move points 0–2, point 3 is an array of transforms, so callers choose an element
    /// rather than reading a single position.
    /// </summary>
    [SerializeField]
    private Transform[] m_TransLeftMovePos3;             // 男女显示位置左上右下拍打

    [SerializeField]
    private Transform m_TransRightMovePos0;              // 男女友显示位置X轴向右靠攻击
    [SerializeField]
    private Transform m_TransRightMovePos1;              // 男女友显示位置X轴向右靠指引
    [SerializeField]
    private Transform m_TransRightMovePos2;              // 男女友显示位置X轴向右踢划牌子
    /// <summary>
    /// Mirrors the left-side array for the right side; the two arrays need not be the same length.
    /// </summary>
    [SerializeField]
    private Transform[] m_TransRightMovePos3;            // 男女显示位置左上右下拍打

    [SerializeField]
    private Transform m_TransLeftFollowSpot;             // 左边男女友光斑
    [SerializeField]
    private Transform m_TransRightFollowSpot;            // 右边男女友光斑

    [SerializeField]
    private CameraAniPack m_AniPackCameraFirstRound;      // 第一回合开始播放的摄像机动画包

    /// <summary>
    /// Exposed as TweenMatColor; the array is returned as-is, so callers can reach every element.
    /// </summary>
    [SerializeField]
    private TweenMaterialColor[] m_TweenMaterialColor;    // 按钮

    /// <summary>
    /// The move, left-pose, right-pose and end-pose pack arrays are never bounds-checked here.
    /// Callers must index within the lengths set in the inspector.
    /// </summary>
    [SerializeField]
    private CameraAniPack[] m_AniPackCameraMove;          // 每回合移动时摄像机动画包
    [SerializeField]
    private CameraAniPack[] m_AniPackCameraLeftPose;      // 每回合向左姿势时播放的摄像机动画包
    [SerializeField]
    private CameraAniPack[] m_AniPackCameraRightPose;     // 每回合向右姿势时播放的摄像机动画包
    [SerializeField]
    private CameraAniPack[] m_AniPackCameraEndPose;       // 每回合替结束时播放的摄像机动画

    /// <summary>
    /// tween摄像机动画
    /// </summary>
    [SerializeField]
    private TweenCameraViewRectMoveControl m_CamerAniTopIn;

    /// <summary>
    /// The bottom counterpart of m_CamerAniTopIn. Both are single controls, separate from the
    /// CamerAniIn group array.
    /// </summary>
    [SerializeField]
    private TweenCameraViewRectMoveControl m_CamerAniBtmIn;

    /// <summary>
    /// unityAnimations动画
    /// </summary>
    [SerializeField]
    private CameraAniNode m_AniPackCameraTop;
    
    /// <summary>
    /// The bottom counterpart of m_AniPackCameraTop: a clip-driven node rather than a view-rect
    /// tween.
    /// </summary>
    [SerializeField]
    private CameraAniNode m_AniPackCameraBtm;
    
    /// <summary>
    /// The properties hand back the serialized references themselves. Arrays are reference types,
    /// so element changes made by a caller are seen by every other reader.
    /// </summary>
    public CameraAniNode ResultAniPackCamera { get { return m_ResultAniPackCamera; } }
    public AnimationClip[] ResultAniClipWinBoy { get { return m_ResultAniClipWinBoy; } }
    public AnimationClip[] ResultAniClipWinGirl { get { return m_ResultAniClipWinGirl; } }
    public AnimationClip[] ResultAniClipLoseBoy { get { return m_ResultAniClipLoseBoy; } }
    public AnimationClip[] ResultAniClipLoseGirl { get { return m_ResultAniClipLoseGirl; } }

    public Transform[] TransWinPos { get { return m_TransWinPos; } }
    public Transform[] TransLosePos { get { return m_TransLosePos; } }

    public AnimationClip[] RoundEndAniClipBoy { get { return m_RoundEndAniClipBoy; } }
    public AnimationClip[] RoundEndAniClipGirl { get { return m_RoundEndAniClipGirl; } }


    public TweenCameraViewRectMoveControl CamerAniTopIn { get { return m_CamerAniTopIn; } }
    public TweenCameraViewRectMoveControl CamerAniBtmIn { get { return m_CamerAniBtmIn; } }

    public CameraAniNode AniPackCameraTop
    {
        get { return m_AniPackCameraTop; }
    }

    public CameraAniNode AniPackCameraBtm
    {
        get { return m_AniPackCameraBtm; }
    }
    public TweenMaterialColor[] TweenMatColor { get { return m_TweenMaterialColor; } }
    public CameraAniPack AniPackCameraFirstRound { get { return m_AniPackCameraFirstRound; } }
    public CameraAniPack[] AniPackCameraMove { get { return m_AniPackCameraMove; } }
    public CameraAniPack[] AniPackCameraLeftPose { get { return m_AniPackCameraLeftPose; } }
    public CameraAniPack[] AniPackCameraRightPose { get { return m_AniPackCameraRightPose; } }
    public CameraAniPack[] AniPackCameraEndPose { get { return m_AniPackCameraEndPose; } }

    /// <summary>
    /// MainCamera is the Camera component. TransCameraMain below is a separate transform node, and
    /// the two are set independently in the inspector.
    /// </summary>
    public Camera MainCamera { get { return m_MainCamera; } }
    public TweenCameraGroup[] CamerAniIn { get { return m_CamerAniIn; } }
    public TweenCameraGroup[] CamerAniOut { get { return m_CamerAniOut; } }

    public Transform TransLeftFollowSpot { get { return m_TransLeftFollowSpot; } }
    public Transform TransRightFollowSpot { get { return m_TransRightFollowSpot; } }

    // 摄像机节点 Master
    public Transform TransCameraMain { get { return m_TransCameraMain; } }
    // 摄像机节点 Left
    public Transform TransCameraLeft { get { return m_TransCameraLeft; } }
    // 摄像机节点 Right
    public Transform TransCameraRight { get { return m_TransCameraRight; } }

    // 左玩家行为状态机
    public PlayMakerFSM FsmLeftCatWalk { get { return m_FsmLeftCatWalk; } }
    // 右玩家行为状态机
    public PlayMakerFSM FsmRightCatWalk { get { return m_FsmRightCatWalk; } }

    // 男友动画
    public GameObject ObjBoy { get { return m_ObjBoy; } }
    // 女友动画
    public GameObject ObjGirl { get { return m_ObjGirl; } }

    // 隐藏位置
    public Transform TransHide { get { return m_TransHide; } }

    // 向左移动位置点 = 0
    public Transform TransLeftMovePos0 { get { return m_TransLeftMovePos0; } }
    // 向左移动位置点 = 1
    public Transform TransLeftMovePos1 { get { return m_TransLeftMovePos1; } }
    // 向左移动位置点 = 2
    public Transform TransLeftMovePos2 { get { return m_TransLeftMovePos2; } }
    // 向左移动位置点 = 3
    public Transform[] TransLeftMovePos3 { get { return m_TransLeftMovePos3; } }

    // 向右移动位置点 = 0
    public Transform TransRightMovePos0 { get { return m_TransRightMovePos0; } }
    // 向右移动位置点 = 1
    public Transform TransRightMovePos1 { get { return m_TransRightMovePos1; } }
    // 向右移动位置点 = 2
    public Transform TransRightMovePos2 { get { return m_TransRightMovePos2; } }
    // 向右移动位置点 = 3
    public Transform[] TransRightMovePos3 { get { return m_TransRightMovePos3; } }
}
