/*
 * Plays a looping swing clip on a target object and puts the object's local position and rotation
 * back to the values captured at init, both before playing and after stopping. It can also show or
 * hide a tip counter. Awake picks the clip name from the swing type and records the pose;
 * PlaySwingAni and StopSwingAni depend on that recorded pose.
 */
using UnityEngine;

/*
 * UI 左右摆动动画控制类
 * */

public class SwingAnimation_Control : MonoBehaviour
{
    /// <summary>
    /// Selects the clip name in InitAnimationInfo; any value other than SwingRight uses the default
    /// clip.
    /// </summary>
    enum SwingAnimationType:byte
    { 
        SwingLeft = 0,  //左右摆动
        SwingRight = 1, //右左摆动
    }

    [SerializeField]
    private SwingAnimationType m_SwingType = SwingAnimationType.SwingLeft;    //播放动画类型
    [SerializeField]
    private GameObject m_AffectObject = null;   //动画影响的对象

    [SerializeField]
    private Animation m_SwingAnimation = null;        //循环播放的动画

    [SerializeField]
    private GameObject m_TipNumObject = null; //Tip数量对象
    [SerializeField]
    private UILabel m_TipNumLabel = null; //Tip数量Label

    //每一种动画类型对应的动画Clip名称
    string mCurAniClipName = string.Empty;

    //抖动会改变物体的Transform属性,共有的Transform属性对象
    Vector3 mOriAffectPos = Vector3.zero;
    /// <summary>
    /// Pose recorded by InitAnimationInfo and restored by ResetAffect.
    /// </summary>
    Quaternion mOriAffectRot = Quaternion.identity;

    void Awake()
    {
        InitAnimationInfo();
    }

    //外部调用 : 播放抖动动画
    public void PlaySwingAni()
    { 
        // The pose is restored before every play attempt, even when the clip is already playing.
        ResetAffect();

        if (m_SwingAnimation != null && !m_SwingAnimation.isPlaying)
        {
            if (string.IsNullOrEmpty(mCurAniClipName))
            {
                // Retries init when Awake left the name empty, for example because m_AffectObject
                // was missing.
                InitAnimationInfo();
            }

            m_SwingAnimation.Play(mCurAniClipName);
        }
    }

    //外部调用 : 停止抖动动画
    public void StopSwingAni()
    { 
         if (m_SwingAnimation != null)
        {
            m_SwingAnimation.Stop();
        }

         // Restoring after Stop keeps the object from staying at a mid-swing pose.
         ResetAffect();
    }

    public void ShowTipLabel(string tip)
    {
        if (m_TipNumObject != null && m_TipNumLabel != null)
        {
            m_TipNumObject.SetActive(true);
            m_TipNumLabel.text = tip;
        }
    }

    public void HideTipLabel()
    {
        if (m_TipNumObject != null && m_TipNumLabel != null)
        {
            m_TipNumObject.SetActive(false);
            m_TipNumLabel.text = string.Empty;
        }
    }

    void ResetAffect()
    {
        if (m_AffectObject != null)
        {
            m_AffectObject.transform.localRotation = mOriAffectRot;
            m_AffectObject.transform.localPosition = mOriAffectPos;
        }
    }

    void InitAnimationInfo()
    {
        //初始化动画中的属性
        if (m_SwingAnimation != null && m_AffectObject != null)
        {
            switch (m_SwingType)
            {
                case SwingAnimationType.SwingRight:
                    mCurAniClipName = "a_huodongdonghua";
                    break;
                default:
                    mCurAniClipName = "a_fulidonghua";
                    break;
            }

            // The pose is recorded at init time, so later moves of the object are undone by
            // ResetAffect.
            mOriAffectPos = m_AffectObject.transform.localPosition;
            mOriAffectRot = m_AffectObject.transform.localRotation;
        }
        else
        {
            Debug.LogError("SwingAnimation_Control init data error, Animation can not be null.");
        }
    }
}
