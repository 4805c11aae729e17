/*
 * Moves a character along waypoints in two ways. The array overload snaps the points to the
 * character's height, places it at the first point and tweens it to the second. It then idles the
 * police animator, sinks and hides the people child, and posts "BusPeopleGoInOver"; the tween runs
 * only when the object has no Animator of its own. The list overload is run per frame by Update:
 * it steers toward walkPointsTemp[nowPoint] and advances within 1 unit. At the last point it
 * either climbs and deactivates (isClimpUp) or walks slowly and stops in an idle pose facing the
 * camera.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class DancePeople : MonoBehaviour
{
    public bool isMale = true;
    public bool isClimpUp = true;
    public string[] danceArray;
    public Transform[] walkPoints;
    public float walkSpeed = 1;
    public int nowPoint = 0;
    public bool walkToTarget = false;
    public Animator police;
    public Animator people;
    public Animator swat;
    public List<Transform> walkPointsTemp;
    public bool isReadToWalk = false;
    public bool iskids = false;
    public bool isCompleteRoad = false;
    public bool iskid = false;

    // Use this for initialization
    void Start()
    {
        // swat holds this object's own Animator; when there is none, Init runs 0.1 s later to find
        // the "police" and "people" children.
        swat = gameObject.GetComponent<Animator>();
        PlayDance();

        if (swat == null)
        {
            Invoke("Init", 0.1f);
        }

    }

    public void Init()
    {
        if (police == null)
        {
            police = transform.FindChild("police").GetComponent<Animator>();
            people = transform.FindChild("people").GetComponent<Animator>();
        }



    }

    void PlayDance()
    {

    }

    public void WalkToTarget(Transform[] points, bool startWalk = true)
    {
        walkPoints = points;
        Vector3 tempPos = Vector3.zero;
        //修改定位
        for (int i = 0; i < walkPoints.Length; i++)
        {
            // The passed waypoint Transforms themselves are moved to this character's height, and
            // points needs at least two entries.
            tempPos = walkPoints[i].position;
            tempPos.y = transform.position.y;
            walkPoints[i].position = tempPos;
        }

        transform.position = walkPoints[0].position;

        people.transform.localEulerAngles = Vector3.zero;
        police.transform.localEulerAngles = Vector3.zero;

        transform.forward = (points[1].position - points[0].position).normalized;
        if (startWalk != false)
        {

            walkToTarget = true;
            if (swat == null)
            {

                police.Play("IdleWalk");
                people.Play("IdleWalk");

                // The move takes a fixed 2 s, so walking speed grows with the distance between the
                // first two points.
                transform.DOMove(points[1].position, 2f).SetEase(Ease.Linear).OnComplete(OnWalkOver);

            }

        }
    }

    void OnWalkOver()
    {
        MasterAudio.PlaySound("Door");
        police.CrossFade("IdleStand", 0.5f);
        // The people child sinks 1 unit over 2 s, but OnWalkOver2 hides it after 0.5 s, so only
        // about 0.25 units of the sink are seen.
        people.transform.DOMoveY(-1, 2).SetEase(Ease.Linear).SetRelative();
        Invoke("OnWalkOver2", 0.5f);

    }

    void OnWalkOver2()
    {
        people.gameObject.SetActive(false);

        // The parent must have a child named "ParkArea"; it is hidden along with the people child.
        transform.parent.FindChild("ParkArea").gameObject.SetActive(false);
        NotificationCenter.DefaultCenter.PostNotification(this, "BusPeopleGoInOver");

    }

    void OnWalkOver3()
    {
        police.gameObject.SetActive(false);
    }

    void SetSpeed()
    {

        transform.GetComponent<Animator>().speed = 1;
    }

    /// <summary>
    /// 自动寻路
    /// </summary>
    /// <param name="points"> 路线</param>
    /// <param name="walkSpeed"> 速度</param>
    public void WalkToTarget(List<Transform> points, float walkSpeed = 1)
    {
        // The list is kept by reference and nowPoint is not reset, so the walk resumes from the
        // current index.
        walkPointsTemp = points;

        walkToTarget = true;
        this.walkSpeed = walkSpeed;

        transform.GetComponent<Animator>().CrossFade("IdleWalk", 0.1f);
        // With root motion off, position changes come only from Translate in Update.
        transform.GetComponent<Animator>().applyRootMotion = false;

    }

    void Update()
    {

        // With a single point, nowPoint 0 is already the last index, so the character goes
        // straight to the final-point branch.
        if (walkToTarget && walkPointsTemp.Count > 0)
        {
            if (nowPoint != walkPointsTemp.Count - 1)
            {
                //行走 
                Quaternion tempQuaternion = transform.rotation;
                Vector3 targetPosition = new Vector3(walkPointsTemp[nowPoint].position.x, 0, walkPointsTemp[nowPoint].position.z);
                // Forward is pointed at the target only to read the wanted yaw. The rotation is
                // then restored and turned at most 500 degrees per second toward that yaw, about
                // 8.3 degrees per frame at 60 fps.
                transform.forward = targetPosition - transform.position;

                Vector3 newRotation = new Vector3(0, transform.eulerAngles.y, 0);
                transform.rotation = tempQuaternion;
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(newRotation), 500f * Time.deltaTime);
                if (iskid)
                {
                    // Kids move at 1 unit per second times walkSpeed and others at 1.5; the target
                    // test uses only X and Z.
                    transform.Translate(0, 0, 1f * Time.deltaTime * walkSpeed);
                }
                else
                {
                    transform.Translate(0, 0, 1.5f * Time.deltaTime * walkSpeed);
                }

                if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(walkPointsTemp[nowPoint].position.x, walkPointsTemp[nowPoint].position.z)) < 1f)
                {


                    nowPoint++;

                    // With four points, passing index 2 makes nowPoint 3, the last index. The
                    // character then faces the direction from point 0 to point 1, plays ClimbUp
                    // and snaps X and Z onto the last point while keeping its height.
                    if (isClimpUp && (nowPoint == walkPointsTemp.Count - 1))
                    {

                        Vector3 forwardTemp = walkPointsTemp[1].position - walkPointsTemp[0].position;
                        forwardTemp.y = 0;
                        Quaternion temp = Quaternion.LookRotation(forwardTemp);
                        this.gameObject.transform.rotation = temp;
                        GetComponent<Animator>().Play("ClimbUp");
                        nowPoint = walkPointsTemp.Count - 1;
                        transform.position = new Vector3(walkPointsTemp[nowPoint].position.x, transform.position.y, walkPointsTemp[nowPoint].position.z);




                    }


                }

            }
            else
            {
                if (isClimpUp)
                {
                    //转弯完成，开始攀爬
                    transform.Translate(0, 1f * Time.deltaTime, 0);
                    if (Vector3.Distance(transform.position, walkPointsTemp[nowPoint].position) < 0.5f)
                    {


                        changeOver();
                    }
                }
                else
                {
                    Quaternion tempQuaternion = transform.rotation;
                    Vector3 targetPosition = new Vector3(walkPointsTemp[nowPoint].position.x, 0, walkPointsTemp[nowPoint].position.z);
                    transform.forward = targetPosition - transform.position;

                    Vector3 newRotation = new Vector3(0, transform.eulerAngles.y, 0);
                    transform.rotation = tempQuaternion;
                    transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(newRotation), 500f * Time.deltaTime);
                    // The final approach runs at 0.3 times walkSpeed, then changeOver1 leaves the
                    // character idle and facing the camera.
                    transform.Translate(0, 0, 0.3f * Time.deltaTime * walkSpeed);

                    if (Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(walkPointsTemp[nowPoint].position.x, walkPointsTemp[nowPoint].position.z)) < 1f)
                    {
                        changeOver1();
                    }
                }
            }
        }
    }


    public void changeOver()
    {
        print("chnageOver");
        walkToTarget = false;
        gameObject.SetActive(false);
    }
    public void changeOver1()
    {
        print("chnageOver1");
        walkToTarget = false;
        PlayIdle();
        GetComponent<LookAtCamera>().enabled = true;
        isCompleteRoad = true;
    }

    public void PlayIdle()
    {
        //随机播放一个待机动作
        GetComponent<Animator>().Play("IdleStand", -1, Random.Range(0f, 0.9f));
    }
}
