/*
 * Tilts this object's yaw with the device gyroscope, clamped to ±m_RotateAngle degrees. Start
 * applies the saved gyro setting and listens for "GYRO_STATE_CHANGE" so the gyro can be toggled
 * while running; OnDestroy removes that listener.
 */
using UnityEngine;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Setting;

public class GyroRotate:MonoBehaviour {

    private float angleY;
    private bool gyroEnable=true;

    [SerializeField]
    private float m_RotateAngle=8;
    private Vector3 angle=Vector3.zero;

    private readonly float rotateSpeed=0.6f;

    protected void Start()
    {
        Input.gyro.enabled = PlayerSetting.OpenWorldMapGyro;
        gyroEnable = Input.gyro.enabled;
        PrideLor.Client.Common.Callback<bool> hander1 = OnGyroStateChange;
        Messenger<bool>.AddListener("GYRO_STATE_CHANGE", hander1);
    }

    protected void OnDestroy()
    {
        PrideLor.Client.Common.Callback<bool> hander1 = OnGyroStateChange;
        Messenger<bool>.RemoveListener("GYRO_STATE_CHANGE", hander1);
    }

    void OnGyroStateChange(bool bState)
    {
        if (bState != gyroEnable)
        {
            Input.gyro.enabled = bState;
            gyroEnable = Input.gyro.enabled;
            // The pose is reset to zero whenever the gyro state flips.
            transform.localEulerAngles = Vector3.zero;
        } 
    }

    protected void LateUpdate()
    {
        if(!gyroEnable)return;
        // The rate is added once per frame, not scaled by deltaTime. The sum is then clamped: with
        // a limit of 8, a sum of 9.5 is stored back as 8.
        angle.y += Input.gyro.rotationRate.y;
        angleY = angle.y;
        if(angleY>m_RotateAngle)
        {
            angleY=m_RotateAngle;
        }
        if(angleY<-m_RotateAngle)
        {
            angleY=-m_RotateAngle;
        }
        angle.y=angleY;
        Quaternion angleQ=Quaternion.Euler(angle);

        // Easing by 0.6 × deltaTime each frame moves only part of the way toward the clamped
        // angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, angleQ, rotateSpeed * Time.deltaTime);
    }


}
