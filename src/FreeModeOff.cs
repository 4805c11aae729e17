/*
 * Alighting checkpoint. Once the bus's parking sensor registers a hit, it takes control of the bus
 * and slides it to endPoint1. Two seconds later it spawns offNum passengers at the second-to-last
 * point of the bus's BusRoadInfo path and releases one every `time` seconds to walk to lastPoint.
 * Three seconds after the last passenger starts, it subtracts offNum from the shared count and
 * restores control, camera, UI and timer. It then destroys itself and posts
 * "FreeModeTriggerCheckPoint" so the next stop spawns.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Timer = eeGames.Timer;


public class FreeModeOff : MonoBehaviour
{
    public BusRoadInfo info;
    public ParkArea2 parkArea;
    public string cameraName="RecieveGoods";
    public int offNum = 1;
    public List<Transform> offlin = new List<Transform>();
    public float time=1;
    public Transform lastPoint;
    private Transform userCar;
    public Transform startPoint;
    public Transform endPoint1;
    public GameObject[] guardPrefab;
    public GameObject[] offPeople;
    public bool hasOff=false;

    // Use this for initialization
    void Start () {
	    // Needs CarParkGameRule.single to be assigned before this Start runs.
	    userCar = CarParkGameRule.single.userCar.GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update ()
	{
	    // hasOff latches on the first hit, so the sequence starts only once even though the sensor
	    // keeps reporting hits.
	    if (parkArea.center.hitCount > 0 && !parkArea.succeed &&!hasOff)
	    {
	        hasOff = true;
            CarTaskAnim();
	        DOVirtual.DelayedCall(2, () =>
	        {
	            // parkArea.center.target is read after the 2 s delay, so it is whatever the sensor
	            // holds at that moment.
	            ParkOK(parkArea.center.target.gameObject); //holder of the parking code
	            parkArea.gameObject.SetActive(false);
	        });
	    }
    }
    public void CarTaskAnim()
    {
        //汽车不可控制
        userCar.GetComponent<RCCCarControllerV2>().canControl = false;
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // With control off and velocity zeroed, this 1 s tween moves the bus only across the
        // ground plane and keeps its current height.
        userCar.DOMove(new Vector3(endPoint1.position.x, userCar.position.y, endPoint1.position.z), 1).OnComplete(
            (() =>
            {
            })); //正常1
        userCar.DOLocalRotate(endPoint1.eulerAngles, 1);//正常1
    }
    public void ParkOK(GameObject obj)
    {
        Debug.Log("pesident Get off bus node parkok");
        UITween.HideTween("MobileControl");
        CarParkGameRule.single.ChangeCameraTo(cameraName);
        CarParkGameRule.single.userCar.canControl = false;
        CarParkGameRule.single.decreaseTime = false;
        info = obj.GetComponent<BusRoadInfo>();
        offPeople=new GameObject[offNum];
        for (int v = 0; v < offNum; v++)
        {
            Debug.Log(offPeople.Length);
            // Picks a random guard prefab; info.list needs at least two entries for the
            // second-to-last index.
            GameObject offp = Instantiate(guardPrefab[Random.Range(0, guardPrefab.Length)], info.list[info.list.Length - 2].position, info.list[info.list.Length - 2].rotation);
            if (offp.GetComponent<NPCPersonControl>() == null)
            {
                offp.AddComponent<NPCPersonControl>();
            }
            // Kept inactive until its staggered release.
            offp.SetActive(false);
            offPeople[v] = offp;
        }
        for (int i = 0; i < offNum; i++)
        {
            int index = i;
            offlin.Clear();
            // A new GameObject copies lastPoint's position and rotation to serve as the walk's end
            // target.
            var lastp = new GameObject();
            lastp.transform.position = lastPoint.position;
            lastp.transform.rotation = lastPoint.rotation;
            offlin.Add(info.list[info.list.Length - 2]);
            offlin.Add(lastp.transform);
            // index is copied in each iteration so each closure keeps its own value. With time 1
            // and offNum 3, the passengers start at 0, 1 and 2 s.
            DOVirtual.DelayedCall(time * index, () =>
            {
                offPeople[index].SetActive(true);
                offPeople[index].GetComponent<NPCPersonControl>().WalkToTarget(offlin.ToArray(), null, () =>//人走向的目标，用来创建，
                {
                    offPeople[index].GetComponent<NPCPersonControl>().GetOffCarOver();
                });
                // Only the last passenger's call schedules the wrap-up, 3 s after that passenger
                // starts walking, not after it arrives.
                if (index ==offNum-1)
                {
                    DOVirtual.DelayedCall(3, () =>
                    {
                        // Lowering nowNum changes which stop type FreeModeCheckPoint picks next.
                        FreeModeCheckPoint.single.nowNum -= offNum;
                        CarParkGameRule.single.uiCtrl.ShowPassage(FreeModeCheckPoint.single.nowNum);
                        UITween.HideTween("OpenBusDoor");
                        CarParkGameRule.single.userCar.canControl = true;
                        UITween.ShowTween("MobileControl");
                        CarParkGameRule.single.ChangeCameraToNormal();
                        UITween.ShowTween("MobileControl");
                        CarParkGameRule.single.decreaseTime = true;
                        CarParkGameRule.single.ResetButton();
                        // Unity destroys the object at the end of the frame, so the notification
                        // on the next line is still posted.
                        Destroy(this.gameObject);
                        NotificationCenter.DefaultCenter.PostNotification(this, "FreeModeTriggerCheckPoint");
                    });
                }
            });
        }
    }
}
