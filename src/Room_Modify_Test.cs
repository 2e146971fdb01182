/*
 * Spins a target transform around Y by horizontal drag and keeps it turning after a fast release
 * until it stops. OnDrag applies rotation at once. On release, OnPress turns the last drag speed
 * into an angle budget mAngleY, and Update spends that budget in 0.02 s steps whose size eases
 * from the release speed down to zero. Every rotation change broadcasts
 * "Room_Player_Position_Change".
 */
using UnityEngine;

using PrideLor.Client.Common.Messengers;

public class Room_Modify_Test : MonoBehaviour
{
    [SerializeField]
    private Transform m_TargetTran;

    enum Direction
    {
        None = 0,
        Left,
        Right,
    }
    private Direction mDirection;

    private float mSpeed = 0.25f;
    private float mDragSpeed;

    private bool mInAutoRotate;
    private Vector3 mTargetRot = Vector3.zero;

    private float mAngleY;
    private float mTotalAngle;

    private float mTempRotateSpeed;

    private float mNeedForceSpeed = 2.0f;
    private float mAutoRotateModulus = 40.0f;
    private float CalcTime = 0;
    private float FixedTime = 0.02f;

    protected void Awake()
    {
        mTargetRot = m_TargetTran.eulerAngles;
        CalcTime = 0;
    }
    void OnDrag(Vector2 delta)
    {
        float speedX = delta.x;
        mDragSpeed = speedX;

        // On a change of direction the base rotation is re-read and the speed zeroed, so the flick
        // speed never comes from a reversing frame.
        var direction = GetDirection(delta.x);
        if (direction != mDirection)
        {
            mTargetRot = m_TargetTran.eulerAngles;
            mDragSpeed = 0;
        }
        mDirection = direction;

        // The 800/Screen.width factor makes equal screen fractions turn equal angles. On a 1600 px
        // screen, a 10 px drag turns 10 × 0.25 × 0.5 = 1.25°; dragging right lowers y.
        mTargetRot.y -= speedX * mSpeed * (800f / Screen.width);

        m_TargetTran.rotation = Quaternion.Euler(mTargetRot);
        Messenger<bool>.Broadcast("Room_Player_Position_Change", false, MessengerMode.DONT_REQUIRE_LISTENER);
    }
    void OnPress(bool pressed)
    {
        if (pressed)
        {
            mDirection = Direction.None;
            mDragSpeed = 0;
            mTargetRot = m_TargetTran.eulerAngles;
            mAngleY = 0;
            mTotalAngle = 0;
            mInAutoRotate = false;
        }
        else if (Mathf.Abs(mDragSpeed) > mNeedForceSpeed)
        {
            mInAutoRotate = true;
            // With delta 10 on an 800 px screen, the budget is -10×0.25×40 + 0.25×10 = -97.5. It
            // is then clamped to ±1000.
            mAngleY = CalcAngleY(mDragSpeed, mSpeed, mAutoRotateModulus);
            if (mAngleY > 1000)
            {
                mAngleY = 1000;
            }
            else if (mAngleY < -1000)
            {
                mAngleY = -1000;
            }
            mTotalAngle = mAngleY;
            // Only the magnitude is kept, because Update applies the direction from mDirection.
            mDragSpeed = Mathf.Abs(mDragSpeed);
            CalcTime = 0;
        }
    }

    float CalcAngleY(float delta, float speed, float autoRotateModulus)
    {
        delta *= 800f / Screen.width;
        return delta * -1 * speed * autoRotateModulus + speed * Mathf.Abs(delta * -1);
    }

    Direction GetDirection(float x)
    {
        if (x > 0)
        {
            return Direction.Right;
        }
        return Direction.Left;
    }

    protected void Update()
    {

        if (mInAutoRotate)
        {
            CalcTime += Time.deltaTime;
            // At most one step is taken per frame, and only once 0.02 s has built up.
            if (CalcTime >= FixedTime)
            {
                CalcTime = 0;
                mTargetRot = m_TargetTran.localEulerAngles;
                // Progress runs from 0 at release to 1 when the budget is spent. At halfway with
                // speed 10, the step is lerp(10,0,0.5) × 0.25 = 1.25°.
                float progress = GetProgress();
                mTempRotateSpeed = Mathf.Lerp(mDragSpeed, 0, progress);
                mTempRotateSpeed *= mSpeed;
                // A step too small to change the rotation ends the spin.
                if (mTargetRot.y + mTempRotateSpeed == mTargetRot.y)
                {
                    mAngleY = 0;
                }

                // Left spends a positive budget and right a negative one; a budget of the wrong
                // sign is zeroed at once. The -97.5 from a rightward flick therefore takes the
                // right branch.
                if (mDirection == Direction.Left)
                {
                    if (mAngleY > 0)
                    {
                        mAngleY -= mTempRotateSpeed;
                        mTargetRot.y += mTempRotateSpeed;
                    }
                    else
                    {
                        mAngleY = 0;
                    }
                }
                else
                {
                    if (mAngleY < 0)
                    {
                        mAngleY += mTempRotateSpeed;
                        mTargetRot.y -= mTempRotateSpeed;
                    }
                    else
                    {
                        mAngleY = 0;
                    }

                }
                m_TargetTran.localEulerAngles = mTargetRot;
                Messenger<bool>.Broadcast("Room_Player_Position_Change", false, MessengerMode.DONT_REQUIRE_LISTENER);
            }
        }

        // This runs every frame, and it is what ends auto-rotation once the budget reaches zero.
        if (Mathf.Approximately(mAngleY, 0f))
        {
            mInAutoRotate = false;
        }

    }

    float GetProgress()
    {
        // The remaining share of the original budget, inverted: |mAngleY| equal to |mTotalAngle|
        // gives 0.
        return 1.0f - Mathf.Abs(mAngleY) / Mathf.Abs(mTotalAngle);
    }
}
