/*
 * Turns the camera from the "TX" and "TY" touch axes. Pitch is clamped to 5–70 degrees, and the
 * real rotation eases toward the target angle each frame. With useAutoRota on, yaw also drifts by
 * 3 degrees per second. A "ResetCamera" notification sets the target back to the starting angle.
 */
using UnityEngine;
using ExtensityMethodLibrary;

public class CameraTouchCtrl : MonoBehaviour {

    public Vector3 angle = Vector3.zero;//初始方向
    public Vector3 nowAngle;
    public Vector3 oldAngle;
    public float speed = 0.5f;//移动速度比
    private float scale;//分辨率比值
    public bool useAutoRota = true;

    void Start()
    {
        oldAngle = angle;
        NotificationCenter.DefaultCenter.AddObserver(this, "ResetCamera");
        // Scales speed by 1280 over the screen width, so on a 640 px wide screen the default 0.5
        // becomes 1.0.
        speed = (1280f / Screen.width) * speed;
 
    }

    [ContextMenu("reset camera")]
    private void ResetCamera(NotificationCenter.Notification note)
    {
        // Removes whole turns from the current yaw (730 becomes 10), so easing back to the start
        // angle does not spin through extra turns.
        nowAngle.y -= (int)(nowAngle.y / 360f) * 360;
        angle = oldAngle;
    }

    void Update()
    {
        if (useAutoRota)
        {
            angle.y += CnControls.CnInputManager.GetAxis("TX") * speed * Time.deltaTime - 3 * Time.deltaTime;
        }
        else
        {
            angle.y += CnControls.CnInputManager.GetAxis("TX") * speed * Time.deltaTime;
        }

        angle.x -= CnControls.CnInputManager.GetAxis("TY") * speed * Time.deltaTime;


        //镜头上下角度限制
        if (angle.x > 70)
        {
            angle.x = 70;
        }
        if (angle.x < 5)
        {
            angle.x = 5;
        }
        // Covers 5*deltaTime of the remaining gap each frame, which is about 8% per frame at 60
        // fps.
        nowAngle = Vector3.Lerp(nowAngle, angle, 5 * Time.deltaTime);
        transform.eulerAngles = nowAngle;
    }
}
