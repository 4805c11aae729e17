/*
 * Detects a finished park. While the center trigger has hits, it reads the target's horizontal
 * speed from the Rigidbody on the target's parent. If no side trigger is touched and that speed is
 * under 0.1, it adds up time. After completeTime seconds it sets succeed, sends ParkOK to its own
 * object with the target, and posts the notification named by ParkCompleteSendMessge. If the
 * conditions break, the timer restarts and the bar object is destroyed.
 */
using UnityEngine;

public class ParkArea2 : MonoBehaviour
{
    public ParkTriger[] Sides;
    public ParkTriger center;
    public float angle;
    public float time;
    public float progress;
    public bool succeed;
    float targetSpeed;
    public string ParkCompleteSendMessge = "ParkComplete";
    public ParkInfo bar;
    void Start()
    {
  
    }
    public bool isready = false;
    public float completeTime = 2;
    void Update()
    {
        if (isready)
        {
       
            isready = false;
        }
     
        // Once succeed is set, every later frame returns here, so completion is reported only
        // once.
        if (succeed) return;

        if (center.hitCount > 0 && !succeed)
        {

            // Requires center.target to have a parent that carries a Rigidbody.
            Vector3 velocity = center.target.parent.GetComponent<Rigidbody>().velocity;
            // Dropping y means vertical motion does not count toward the speed limit.
            velocity.y = 0;
            targetSpeed = velocity.magnitude;
            if (
                Sides[0].hitCount == 0 &&
                Sides[1].hitCount == 0 &&
                Sides[2].hitCount == 0 &&
                Sides[3].hitCount == 0 &&
                center.hitCount > 0 &&
                targetSpeed < 0.1f
                )
            {
                time += Time.deltaTime;
                if (time >= completeTime)
                {
                    // Clamps the timer so it never overshoots completeTime.
                    time = completeTime;
                    succeed = true;

                    this.gameObject.SendMessage("ParkOK",center.target.gameObject,SendMessageOptions.DontRequireReceiver);

                    NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);
                }
            }
            else
            {
                // Restarting at zero means the conditions must hold without a break: with
                // completeTime 2 at 60 fps, that is about 120 frames in a row.
                time = 0;
              
                if (bar)
                {
                    // A destroyed Unity object compares as false, so the bar is destroyed at most
                    // once.
                    Destroy(bar.gameObject);
                }
           
            }
        }
    }
}
