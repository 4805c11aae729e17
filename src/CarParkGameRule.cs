using UnityEngine;

/// <summary>
/// Rule of a drive scene: counts the time down, opens win or fail, swaps cameras and pays fares.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    public RCCCarControllerV2 userCar;
    public CarParkUICtrl uiCtrl;
    public float time;
    public int carTotal;
    public bool decreaseTime = true;
    public int freeModeCheckPointNumber;
    //每个乘客的车费
    public int passagerMoney = 100;
    public GameObject normalCamera;
    // Picked by gameObject.name in ChangeCameraTo.
    public GameObject[] cameras;

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
    }

    void Update()
    {
        if (decreaseTime && time > 0)
        {
            time -= Time.deltaTime;
            // Fails once, on the frame the clock reaches 0; free mode has no fail.
            if (time <= 0)
            {
                time = 0;
                if (!ModeInfo.GetSington().IsInFreeMode())
                {
                    uiCtrl.OpenFail();
                }
            }
        }
    }

    // Posted by ParkArea2 when the car has parked.
    public void ParkComplete(NotificationCenter.Notification note)
    {
        // A level that has failed is not won afterwards.
        if (!ModeInfo.GetSington().IsInFreeMode() && !uiCtrl.isShowFail)
        {
            // The level is over: the clock stops, so no fail follows the win.
            decreaseTime = false;
            uiCtrl.OpenWin();
        }
    }

    public void ChangeCameraTo(string name)
    {
        normalCamera.SetActive(false);
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].SetActive(cameras[i].name == name);
        }
    }

    public void ChangeCameraToNormal()
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].SetActive(false);
        }
        normalCamera.SetActive(true);
    }

    public void ResetButton()
    {
        uiCtrl.FreashCtrl();
    }

    public void FreeModeAddpassager(int num)
    {
        Main.Sington().GetUserData().money += num * passagerMoney;
        uiCtrl.FreshMoney(Main.Sington().GetUserData().money);
    }
}
