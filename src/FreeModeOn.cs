/*
 * Boarding checkpoint. Once the parking sensor registers a hit, it stops the bus and slides it to
 * endPoint1. Two seconds later it spawns onNum passengers at firstPoint, opens the door UI and
 * plays the door sound. It releases one passenger every `time` seconds to walk to the
 * second-to-last bus path point. Three seconds after the last passenger starts, it adds onNum to
 * the shared counts and restores control, camera, UI and timer. It then destroys itself and posts
 * "FreeModeTriggerCheckPoint" for the next stop.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Timer = eeGames.Timer;

public class FreeModeOn : MonoBehaviour {
    public BusRoadInfo info;
    public ParkArea2 parkArea;
    public string cameraName="RecieveGoods";
    public int onNum = 1;
    public List<Transform> onlin = new List<Transform>();
    public float time=1;
    public Transform firstPoint;
    private Transform userCar;
    public Transform startPoint;
    public Transform endPoint1;
    public GameObject[] guardPrefab;
    public GameObject[] onPeople;
	public bool hasOn=false;
    // Use this for initialization
    void Start ()
	{
	    // userCar is looked up half a second late, so a parking hit before then reaches
	    // CarTaskAnim while userCar is still null.
	    DOVirtual.DelayedCall(0.5f, () =>
	    {
	        userCar = CarParkGameRule.single.userCar.GetComponent<Transform>();
	    });
    }
	
	// Update is called once per frame
	void Update ()
	{
	    // hasOn latches on the first hit, so boarding runs once per checkpoint.
	    if (parkArea.center.hitCount > 0 && !parkArea.succeed  &&!hasOn)
	    {
	        hasOn = true;
            CarTaskAnim();
	        DOVirtual.DelayedCall(2, () =>
	        {
                ParkOK(parkArea.center.target.gameObject); //holder of the parking code
	            // Deactivating the park area after ParkOK leaves its sensor inactive.
	            parkArea.gameObject.SetActive(false);
	        });
	    }
    }
    public void CarTaskAnim()
    {
        Debug.Log("carAnim is alreay run");
        //汽车不可控制
        userCar.GetComponent<RCCCarControllerV2>().canControl = false;
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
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
        onPeople=new GameObject[onNum];
        Debug.Log(onNum);
        //生成NPC
        for (int j = 0; j < onNum; j++)
        {
            // Each passenger is a random guard prefab; info.list needs at least two entries for
            // the path end used below.
            GameObject onp = Instantiate(guardPrefab[Random.Range(0, guardPrefab.Length)], firstPoint.position, firstPoint.rotation);
            if (onp.GetComponent<NPCPersonControl>() == null)
            {
                onp.AddComponent<NPCPersonControl>();
            }
            // Names come out as NPCPerson0, NPCPerson1, and so on.
            onp.name = "NPCPerson" + j;
            onp.transform.SetParent(gameObject.transform.root); //NPC随公交车移动
            onPeople[j] = onp;
            onPeople[j].SetActive(false);
        }
        UITween.ShowTween("OpenBusDoor");
        MasterAudio.PlaySound("Door");
        for (int i = 0; i < onNum; i++)
        {
            int index = i;
            onlin.Clear();
            // Each walk goes from firstPoint to the second-to-last point of the bus path.
            onlin.Add(firstPoint);
            onlin.Add(info.list[info.list.Length - 2]);
            // Staggered start: with time 1 and onNum 3, the passengers begin at 0, 1 and 2 s.
            DOVirtual.DelayedCall(time * index, () =>
            {
                onPeople[index].SetActive(true);
                Debug.Log(onlin.Count+"--->"+onlin.ToArray().Length);
                onPeople[index].GetComponent<NPCPersonControl>().WalkToTarget(onlin.ToArray(), null, () =>//人走向的目标，用来创建，
                {
                    onPeople[index].GetComponent<NPCPersonControl>().GetOnCarOver();
                });
                // Only the last passenger schedules the wrap-up, 3 s after it starts walking.
                if (index == onNum - 1)
                {
                    DOVirtual.DelayedCall(3, () =>
                    {
                        // Adds to both nowNum and CarParkGameRule's counter: nowNum 5 with onNum 3
                        // shows 8 passengers.
                        FreeModeCheckPoint.single.nowNum += onNum;
                        CarParkGameRule.single.freeModeCheckPointNumber += onNum;
                        CarParkGameRule.single.FreeModeAddpassager(onNum);
                        CarParkGameRule.single.uiCtrl.ShowPassage(FreeModeCheckPoint.single.nowNum);
                        Debug.Log("Last People is over");
                        UITween.HideTween("OpenBusDoor");
                        CarParkGameRule.single.userCar.canControl = true;
                        UITween.ShowTween("MobileControl");
                        CarParkGameRule.single.ChangeCameraToNormal();
                        UITween.ShowTween("MobileControl");
                        CarParkGameRule.single.decreaseTime = true;
                        CarParkGameRule.single.ResetButton();
                        // Destruction is deferred to the end of the frame, so the notification
                        // below still goes out.
                        Destroy(gameObject);
                        NotificationCenter.DefaultCenter.PostNotification(this, "FreeModeTriggerCheckPoint");
                    });
                }
            });
        }
     }
}
