/*
 * Moves a thief along RoadPoints using a CharacterController. While isReadyToWalk is set, it faces
 * the current waypoint each frame and moves forward at moveSpeed, adding speedPlus and showing the
 * effect object while isBoosting. ThiefRoadPoint triggers advance the waypoint index. OnCrash
 * stops walking, detaches targetPosition and pulls the thief toward it for 0.1 s. CheckTarget then
 * turns the thief around, sets the animator's cash value to 2, and a second later hides the thief
 * and calls ThiefRoadContorller to stop all robbers.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class normalRobberMove : MonoBehaviour
{
    /// <summary>
    /// 路径点集合
    /// </summary>
    public List<Transform> RoadPoints;
    /// <summary>
    /// 当前前往的路径点序号
    /// </summary>
    public int RoadPointsIndex = 0;
    /// <summary>
    /// 预置摩托速度
    /// </summary>
    public float moveSpeed = 1;
    /// <summary>
    /// 初始移动速度
    /// </summary>
    public float oldSpeed = 1;

    public float force = 5;

    /// <summary>
    /// 是否开始向前走
    /// </summary>
    public bool isReadyToWalk = false;
    /// <summary>
    /// 当前目标点
    /// </summary>
    public Vector3 targetPoint;


    public string ParkCompleteSendMessge = "MissionComplete";

    public CharacterController cc;
    public Animator anim;

    public float speedPlus = 10;
    /// <summary>
    /// 加油时间
    /// </summary>
    public float boostTime = 2;


    public float flyTime = 0.15f;

    /// <summary>
    /// 逃跑目标点
    /// </summary>
    public Transform targetPosition;

    /// <summary>
    /// 目标物体的名字
    /// </summary>
    public string TargetName;

    private void Awake()
    {
        // Hides the boost effect before the first frame; the effect is optional and may be null.
        if (effect)
        {
            effect.SetActive(false);
        }
    }

    private void Start()
    {
        Debug.Log("RoadPoint Length :" + RoadPoints.Count);
        // targetPosition must be assigned before Start runs, or this line throws.
        TargetName = targetPosition.gameObject.name;
        // Records the moveSpeed set in the Inspector.
        oldSpeed = moveSpeed;
        cc = GetComponent<CharacterController>();
        anim = GetComponent<Animator>();
    }

    public float timer;

    public bool isReadyToFly = false;
    public bool isBoosting;
    public bool hasChecked;

    private void Update()
    {

        if (isReadyToWalk)
        {
            WalkToTarget();
        }

        if (isReadyToFly)
        {
            // Each frame covers 20% of the remaining distance: a 10-unit gap becomes 8, then 6.4.
            transform.position = Vector3.Lerp(transform.position, targetPosition.position, 0.2f);

        }
    }



    /// <summary>
    /// 往目标点移动
    /// </summary>
    public void WalkToTarget()
    {


        if (RoadPointsIndex < RoadPoints.Count)
        {
            targetPoint = RoadPoints[RoadPointsIndex].position;

            // Using the thief's own height keeps LookAt level, so the thief does not tilt toward
            // the waypoint.
            targetPoint = new Vector3(targetPoint.x, transform.position.y, targetPoint.z);

            transform.LookAt(targetPoint);

            if (isBoosting)
            {

                if (effect != null)
                {
                    effect.SetActive(true);
                }
                // SimpleMove takes a speed in units per second and applies gravity: with the
                // defaults, boosting gives 1 + 10 = 11 units per second.
                cc.SimpleMove(transform.forward * (moveSpeed + speedPlus));
            }
            else
            {
                if (effect)
                {
                    effect.SetActive(false);
                }
                cc.SimpleMove(transform.forward * moveSpeed);
            }
        }
        else
        {
            Debug.Log("The thief is already in the end point");
        }
    }

    public GameObject effect;

    public void OnCrash()
    {
        MasterAudio.PlaySound("cashaudio", 1);
        DOVirtual.DelayedCall(0.2f, () =>
        {
            // Plays the second sound 0.2 s after the first.
            MasterAudio.PlaySound("hanjiao", 1);
        });
        isReadyToWalk = false;

        // Detaching stops the target from moving with its parent while the thief lerps toward it.
        targetPosition.parent = null;

        isReadyToFly = true;
        // The pull toward the target lasts only until CheckTarget runs 0.1 s later.
        Invoke("CheckTarget", 0.1f);
    }

    static TweenCallback nj;
    void OnTriggerEnter(Collider other)
    {

    }

    /// <summary>
    /// 检测目标是否到达
    /// </summary>
    public void CheckTarget()
    {
        isReadyToFly = false;

        // Turns the thief 180 degrees.
        this.transform.Rotate(transform.up, 180);
        anim.SetInteger("cash", 2);
        // After one second the thief is deactivated and the controller stops all robbers.
        DOVirtual.DelayedCall(1f, () =>
        {
            this.gameObject.SetActive(false);
            ThiefRoadContorller._instance.StopallRobbers();
        });
    }

}
