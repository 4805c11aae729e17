/*
 * Switches on the garage badges that tell the player they can afford something: a paint or wheel
 * for the current car, its upgrade, or any locked car. Update counts freshLeftTime down and calls
 * FreshState when it reaches zero. FreshState resets the countdown, so the check repeats every
 * freshInterval seconds using the user's money and targetGarage's current car.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;


public class GarageUnlockCheck : MonoBehaviour {
    public Garage targetGarage;
    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject upgradeAvailable;
    public GameObject buyCarAvailable;
    public float freshInterval=0.2f;
    public float freshLeftTime=0;
    public GDEUserDataData userData;
    public GDECarData preCarData;
    public int preCoinCount = -1;

    public GarageUnlockCheck()
    { 
    }

    public void FreshState()
    {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;
        // The paint, wheel and upgrade badges also require the current car to be unlocked.
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);
        buyCarAvailable.SetActive(CheckBuyCar(targetGarage.cars, preCoinCount));
    }

    public bool CheckUpgrade(GDECarData targetCar, int coinCount)
    {
        bool result = false;

        // A car at level 5 never shows the upgrade badge; below that level, only the money check
        // applies.
        if (targetCar.nowLevel != 5)
            if  (coinCount >= targetCar.upDateMoney)
                result = true;

        return result;
    }

    public bool CheckBuyCar(List<GDECarData> carList,int coinCount)
    {
        bool result = false;
        // Scans the whole list and returns true if any locked car costs no more than coinCount:
        // with 500 coins and locked cars at 800 and 500, the result is true.
        for (int i = 0; i < carList.Count; i++)
        {
            if (!carList[i].isunlcok )
            {
                if (coinCount >= carList[i].money)
                {
                    result = true;
                }
            }
        }
        return result;
    }

    bool CheckItemUnlock(List<GDEItemData> itemList, int coinCount)
    {
        bool result = false;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].isunlcok )
            {
                if (coinCount >= itemList[i].money)
                    result = true;
            }
        }

        return result;
    }
    // Use this for initialization
    void Start () {
}
	
	// Update is called once per frame
	void Update () {
		// The initial 0 triggers a refresh on the first frame, because 0 minus deltaTime drops
		// below zero. A negative freshLeftTime outside this countdown stops refreshing.
		if(freshLeftTime>=0)
        {
            freshLeftTime -= Time.deltaTime;
            if(freshLeftTime<=0)
            {
                FreshState();
            }
        }
	}
}
