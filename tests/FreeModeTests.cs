using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FreeModeTests
{
    [Fact]
    public void BoardingStopStopsTheBusTakesPassengersPaysAndSpawnsTheNextStop()
    {
        TestGame.FreshFreeMode(true);
        // The seed makes the stop drawn during the load repeatable; with seed 4 the current
        // checkpoint carries a FreeModeOn stop.
        Random.InitState(4);
        TestGame.Load("ingameDay");
        FreeModeCheckPoint points = FreeModeCheckPoint.single;
        CarParkGameRule rule = CarParkGameRule.single;
        FreeModeOn stop = points.currentCheckPoint.GetComponent<FreeModeOn>();
        Transform used = points.currentNearstPoint;
        int onNum = stop.onNum;
        Rigidbody body = rule.userCar.GetComponent<Rigidbody>();
        // FreeModeOn takes the car from the rule 0.5 s after it starts.
        Host.Run(1);

        // Putting the car on the stop while it moves shows the stop taking over within one frame:
        // control is switched off and the velocity is zeroed.
        rule.userCar.transform.position = stop.transform.position;
        body.velocity = new Vector3(0, 0, 2);
        Host.Frame();
        Assert.False(rule.userCar.canControl);
        Assert.Equal(Vector3.zero, body.velocity);
        // After 2.5 s the stop's camera replaces the normal one, and exactly onNum passengers
        // exist.
        Host.Run(2.5f);
        Assert.True(rule.cameras[0].activeSelf);
        Assert.False(rule.normalCamera.activeSelf);
        Assert.Equal(onNum, stop.onPeople.Length);

        // The wait grows with onNum, so larger groups still have time to reach the bus; every
        // passenger must end at the door (list[1] of the car's BusRoadInfo) and be hidden.
        Host.Run(onNum + 3);
        Transform door = rule.userCar.GetComponentInChildren<BusRoadInfo>().list[1];
        foreach (GameObject person in stop.onPeople)
        {
            Assert.True(Vector3.Distance(door.position, person.transform.position) < 0.01f);
            Assert.False(person.activeSelf);
        }
        // The bus starts with 5 aboard out of 10 and each boarder pays 100 from a start of 500;
        // with onNum 3, nowNum would be 8 and money 800, and both labels show the same numbers.
        Assert.Equal(5 + onNum, points.nowNum);
        Assert.Equal(onNum, rule.freeModeCheckPointNumber);
        Assert.Equal(500 + 100 * onNum, Main.Sington().GetUserData().money);
        Assert.Equal((500 + 100 * onNum).ToString(), rule.uiCtrl.nowMoneyText.text);
        Assert.Equal((5 + onNum).ToString(), rule.uiCtrl.nowNumText.text);
        Assert.Equal("10", rule.uiCtrl.totalNum.text);
        Assert.True(rule.userCar.canControl);
        Assert.True(rule.normalCamera.activeSelf);
        Assert.False(rule.cameras[0].activeSelf);
        // The finished stop is destroyed, so it compares equal to null.
        Assert.True(stop == null);
        Assert.Equal(1, points.triggerInCount);
        // The stop just used goes into the conflict list, and a new stop is placed at a different
        // nearest point.
        Assert.Contains(used, points.conflictPointPosition);
        Assert.NotNull(points.currentCheckPoint);
        Assert.NotEqual(used, points.currentNearstPoint);
        Assert.Equal(points.currentNearstPoint.position, points.currentCheckPoint.transform.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AlightingStopRunsOnceWhileTheBusStaysParked()
    {
        TestGame.FreshFreeMode(true);
        Random.InitState(3);
        TestGame.Load("ingameDay");
        FreeModeCheckPoint points = FreeModeCheckPoint.single;
        CarParkGameRule rule = CarParkGameRule.single;
        FreeModeOff stop = points.currentCheckPoint.GetComponent<FreeModeOff>();
        int offNum = stop.offNum;
        // As in the boarding test, this gives the stop time to pick up the car before the car is
        // moved.
        Host.Run(1);

        rule.userCar.transform.position = stop.transform.position;
        // The car is left on the stop for the whole run, so triggerInCount staying at 1 shows that
        // the stop fires only once.
        Host.Run(2 + offNum + 3);
        Assert.Equal(5 - offNum, points.nowNum);
        Assert.Equal((5 - offNum).ToString(), rule.uiCtrl.nowNumText.text);
        // Alighting leaves the money at its starting 500, and every passenger who got off is
        // destroyed.
        Assert.Equal(500, Main.Sington().GetUserData().money);
        Assert.All(stop.offPeople, person => Assert.True(person == null));
        Assert.Equal(1, points.triggerInCount);
        Assert.True(rule.userCar.canControl);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ConflictListKeepsRecentStopsAndBusLoadPicksTheStopKind()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        FreeModeCheckPoint points = FreeModeCheckPoint.single;
        GameObject current = points.currentCheckPoint;
        // With the current point already in the conflict list, the trigger notification is
        // ignored: the count stays 0 and the checkpoint does not change.
        points.AddToConflict(points.currentNearstPoint);
        NotificationCenter.DefaultCenter.PostNotification(null, "FreeModeTriggerCheckPoint");
        Assert.Equal(0, points.triggerInCount);
        Assert.Equal(current, points.currentCheckPoint);

        List<Transform> on = points.onPointList;
        points.conflictPointPosition.Clear();
        // AddToConflict returns false for a point already in the list.
        Assert.True(points.AddToConflict(on[0]));
        Assert.False(points.AddToConflict(on[0]));
        points.AddToConflict(on[1]);
        points.AddToConflict(on[2]);
        // After adding on[0], on[1] and on[2], only the last two remain, so the oldest entry drops
        // out once a third is added.
        Assert.Equal(new[] { on[1], on[2] }, points.conflictPointPosition);

        // A full bus makes the search pick an alighting point and an empty bus a boarding point,
        // and isOnPoint follows the kind picked.
        points.nowNum = points.maxNum;
        Assert.Contains(points.SearchNearstPoint(Vector3.zero), points.offPointList);
        Assert.False(points.isOnPoint);
        points.nowNum = 0;
        Assert.Contains(points.SearchNearstPoint(Vector3.zero), on);
        Assert.True(points.isOnPoint);
        // An empty candidate list gives -1 instead of an index.
        Assert.Equal(-1, points.SearchNearstPoint(Vector3.zero, new List<Transform>()));
        // Thirty calls must all give index 0, so the answer for these three points must not vary
        // from call to call.
        for (int i = 0; i < 30; i++)
            Assert.Equal(0, points.SearchNearstPoint(Vector3.zero, on.GetRange(0, 3)));
    }

    [Fact]
    public void RandomPointsShowTotalAndDrawNewOnesAfterEnoughRemovals()
    {
        TestGame.Fresh();
        List<GameObject> all = new List<GameObject>();
        for (int i = 0; i < 8; i++)
        {
            all.Add(Scenes.Obj("Point" + i, null, false));
        }
        FreeModeRandomPoint random = Scenes.Add<FreeModeRandomPoint>("RandomPoints");
        random.points = new List<GameObject>(all);
        random.usingPoins = new List<GameObject>();
        random.totalPoints = 4;
        random.changePointsNumber = 2;
        // The first frame shows totalPoints (4) of the 8 points and records them in usingPoins.
        Host.Frame();
        Assert.Equal(4, all.FindAll(p => p.activeSelf).Count);
        Assert.All(random.usingPoins, p => Assert.True(p.activeSelf));

        GameObject first = random.usingPoins[0];
        // A removed point is hidden and goes back into the pool.
        random.removePoint(first);
        Assert.False(first.activeSelf);
        Assert.Contains(first, random.points);
        random.removePoint(random.usingPoins[0]);
        Assert.Equal(2, all.FindAll(p => p.activeSelf).Count);
        // The third removal passes changePointsNumber (2): one of the first four is still shown
        // and two new points are drawn, giving 3 in use, and 5 of the 8 are left in the pool.
        random.removePoint(random.usingPoins[0]);
        Assert.Equal(3, all.FindAll(p => p.activeSelf).Count);
        Assert.Equal(3, random.usingPoins.Count);
        Assert.Equal(5, random.points.Count);
    }

    [Fact]
    public void FreeModeUIShowsModeVehicleAndPassenger()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        FreeModeUI ui = Object.FindObjectOfType<FreeModeUI>();
        // In free mode with the car, the free-mode UI, the car's vehicle panel and the passenger
        // panel are shown.
        Assert.True(ui.freeModeUI[0].activeSelf);
        Assert.False(ui.nomalModeUI[0].activeSelf);
        Assert.True(ui.carVehicle[0].activeSelf);
        Assert.False(ui.helicopterVehicle[0].activeSelf);
        Assert.True(ui.passager.activeSelf);

        // A helicopter is read at load time, so the scene is loaded again before checking that the
        // passenger panel is hidden.
        Main.Sington().GetUserData().vehicle = "helicopter";
        TestGame.Load("ingameDay");
        ui = Object.FindObjectOfType<FreeModeUI>();
        Assert.Empty(Host.errors);
        Assert.False(ui.carVehicle[0].activeSelf);
        Assert.True(ui.helicopterVehicle[0].activeSelf);
        Assert.False(ui.passager.activeSelf);

        Main.Sington().GetUserData().vehicle = "car";
        // With free mode off, SetModeUI(false) shows the normal-mode UI and hides the passenger
        // panel even for the car.
        PlayerPrefs.SetInt("IsFreeMode", 0);
        ui.SetModeUI(false);
        Assert.False(ui.freeModeUI[0].activeSelf);
        Assert.True(ui.nomalModeUI[0].activeSelf);
        Assert.True(ui.carVehicle[0].activeSelf);
        Assert.False(ui.passager.activeSelf);
    }

    [Fact]
    public void DrivingDrainsFuelAndAnEmptyTankOpensOneRefillPopupAndBrakes()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        OiShowlPanel panel = Object.FindObjectOfType<OiShowlPanel>();
        Main.Sington().GetUserData().gameOil = 1;
        // The remaining text is the time to a full tank: 99 missing units at 36 s each make 3564
        // s, shown as 59:24; from 0 it is 3600 s, shown as 01:00:00.
        Host.Run(1.5f);
        Assert.Equal("1%", panel.pesentText.text);
        Assert.Equal("59:24", panel.remainText.text);
        // Low fuel turns on the warning flag, plays the audio source on Main and vibrates once.
        Assert.True(panel.warningFlag.activeSelf);
        Assert.True(Main.Sington().GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Host.vibrateCalls);
        Assert.False(OilAdder.GetSington().decreaseOil);

        // Fuel is drawn only while there is throttle input, which is why decreaseOil turns true
        // only after the axis is set.
        CnControls.CnInputManager.SetAxis("Vertical", 1);
        Host.Frame();
        Assert.True(OilAdder.GetSington().decreaseOil);
        Host.Run(3);
        Assert.Equal(0f, Main.Sington().GetUserData().gameOil);
        // An empty tank opens exactly one refill popup, even though the tank stays at 0 over
        // several seconds.
        Assert.Single(Object.FindObjectsOfType<OilAddCanvas>());
        Assert.Equal("0%", panel.pesentText.text);
        Assert.Equal("01:00:00", panel.remainText.text);

        Rigidbody body = CarParkGameRule.single.userCar.GetComponent<Rigidbody>();
        // With no fuel the car loses its horizontal speed, but its vertical speed of -1 is kept.
        body.velocity = new Vector3(0, -1, 8);
        Host.Frame();
        Assert.Equal(new Vector3(0, -1, 0), body.velocity);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void FuelRefillsByElapsedTimeOnlyOutsideIngameAndStopsAtMax()
    {
        TestGame.FreshFreeMode(true);
        System.DateTime now = System.DateTime.Now;
        PlayerPrefs.SetInt("fristStart_Oil", 1);
        // Seconds since 1970, so a due time from last year still counts as past.
        PlayerPrefs.SetString("lastRemainTime_Oil", ((now - new System.DateTime(1970, 1, 1)).TotalSeconds - 100).ToString());
        Main.Sington().GetUserData().gameOil = 50;
        TestGame.Load("Garage");
        Host.Frame();
        // 100 s past due at 36 s a unit: two units.
        Assert.Equal(52f, Main.Sington().GetUserData().gameOil);
        Main.Sington().GetUserData().gameOil = 98;
        // Adding 5 to 98 stops at the maximum of 100, and a full tank reports that no refill is
        // needed.
        OilAdder.GetSington().AddPlayerLife(5);
        Assert.Equal(100f, Main.Sington().GetUserData().gameOil);
        Assert.False(OilAdder.GetSington().CanUpdateOil());

        Main.Sington().GetUserData().gameOil = 50;
        TestGame.Load("ingameDay");
        // Inside ingameDay there is no refill at all: CanUpdateOil is false even below the
        // maximum, and AddPlayerLife leaves the fuel at 50.
        Assert.False(OilAdder.GetSington().CanUpdateOil());
        OilAdder.GetSington().AddPlayerLife(5);
        Assert.Equal(50f, Main.Sington().GetUserData().gameOil);
    }

    [Fact]
    public void OilPanelShowsInfinityWithUnlimitedFuelAndHidesOutsideFreeMode()
    {
        TestGame.FreshFreeMode(true);
        PlayerPrefs.SetInt("isForEverOil", 1);
        TestGame.Load("ingameDay");
        OiShowlPanel panel = Object.FindObjectOfType<OiShowlPanel>();
        // With unlimited fuel the panel shows the infinity sign with a full bar and hides its buy
        // button.
        Assert.Equal("∞", panel.pesentText.text);
        Assert.Equal(1f, panel.pesentImage.fillAmount);
        Assert.False(panel.button.activeSelf);

        PlayerPrefs.SetInt("isForEverOil", 0);
        PlayerPrefs.SetInt("IsFreeMode", 0);
        TestGame.Load("Garage");
        // Outside free mode the panel is hidden by scaling it to zero rather than by deactivating
        // it.
        Assert.Equal(Vector3.zero, Object.FindObjectOfType<OiShowlPanel>().transform.localScale);
    }

    [Fact]
    public void CoinBuyOnRefillPopupNeedsEnoughCoinsAddsFuelAndCloses()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        Main.Sington().GetUserData().gameOil = 0;
        // Both flags start false so that the test can see the purchase set them back to true.
        OilAdder.GetSington().postOnBuyOil = false;
        CarParkGameRule.single.userCar.canControl = false;
        Object.FindObjectOfType<OiShowlPanel>().OnBuyOil();
        // The popup appears about 0.2 s after OnBuyOil, which is why the test waits before looking
        // it up.
        Host.Run(0.2f);
        OilAddCanvas popup = Object.FindObjectOfType<OilAddCanvas>();
        Assert.False(popup.watchADsMask.activeSelf);
        Assert.False(popup.buyButtonMask.activeSelf);
        Assert.False(popup.waitBuyButton.activeSelf);
        Assert.True(popup.garageButton.activeSelf);
        Assert.Equal("200", popup.coinPriceText.text);
        Assert.Equal("60%", popup.coinAddPesentText.text);

        Main.Sington().GetUserData().money = 150;
        // 150 coins are below the 200 price, so nothing is charged, no fuel is added and the popup
        // stays open.
        popup.OnCoinBuyOil();
        Host.Frame();
        Assert.Equal(150, Main.Sington().GetUserData().money);
        Assert.Equal(0f, Main.Sington().GetUserData().gameOil);
        Assert.NotNull(Object.FindObjectOfType<OilAddCanvas>());

        Main.Sington().GetUserData().money = 500;
        // 500 - 200 leaves 300 coins and adds 60% fuel; the car gets control back and the popup
        // closes.
        popup.OnCoinBuyOil();
        Host.Frame();
        Assert.Equal(300, Main.Sington().GetUserData().money);
        Assert.Equal(60f, Main.Sington().GetUserData().gameOil);
        Assert.True(CarParkGameRule.single.userCar.canControl);
        Assert.Null(Object.FindObjectOfType<OilAddCanvas>());
        Assert.True(OilAdder.GetSington().postOnBuyOil);
    }

    [Fact]
    public void RefillPopupWatchAdMasksAndGarageButton()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        OiShowlPanel panel = Object.FindObjectOfType<OiShowlPanel>();
        Main.Sington().GetUserData().gameOil = 10;
        panel.OnBuyOil();
        Host.Run(0.2f);
        // Watching the reward brings fuel from 10 to 60 and closes the popup.
        Object.FindObjectOfType<OilAddCanvas>().WatchReward.OnClick();
        Host.Frame();
        Assert.Equal(60f, Main.Sington().GetUserData().gameOil);
        Assert.Null(Object.FindObjectOfType<OilAddCanvas>());

        panel.OnBuyOil();
        Host.Run(0.2f);
        OilAddCanvas popup = Object.FindObjectOfType<OilAddCanvas>();
        Assert.False(popup.buyButtonMask.activeSelf);
        // With a full tank, CheckBuyState covers both the ad button and the buy button with their
        // masks.
        Main.Sington().GetUserData().gameOil = 100;
        NotificationCenter.DefaultCenter.PostNotification(null, "CheckBuyState");
        Assert.True(popup.watchADsMask.activeSelf);
        Assert.True(popup.buyButtonMask.activeSelf);
        // Once fuel has been bought with real money, the waiting buy button is shown and its mask
        // is removed, while the ad mask stays.
        PlayerPrefs.SetInt("realMoneyBuy_Oil", 1);
        NotificationCenter.DefaultCenter.PostNotification(null, "CheckBuyState");
        Assert.True(popup.waitBuyButton.activeSelf);
        Assert.True(popup.watchADsMask.activeSelf);
        Assert.False(popup.buyButtonMask.activeSelf);

        popup.OnGarage();
        // The garage button first goes to the Loading scene and then on to Garage; inside the
        // garage, the popup hides its garage button.
        Host.Run(1.2f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(3);
        Assert.Equal("Garage", Application.loadedLevelName);
        PlayerPrefs.SetInt("realMoneyBuy_Oil", 0);
        Object.FindObjectOfType<OiShowlPanel>().OnBuyOil();
        Host.Run(0.2f);
        Assert.False(Object.FindObjectOfType<OilAddCanvas>().garageButton.activeSelf);
    }

    [Fact]
    public void ThiefFollowsRoadPointsBoostsAndCrashHidesItAndStopsEveryRobber()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        normalRobberMove thief = GameObject.Find("Thief").GetComponent<normalRobberMove>();
        normalRobberMove other = Scenes.Add<normalRobberMove>("OtherRobber");
        // A second robber with no road points shows that a crash stops every robber and not only
        // the one that crashed.
        other.gameObject.AddComponent<CharacterController>();
        other.RoadPoints = new List<Transform>();
        other.targetPosition = Scenes.Obj("OtherTarget").transform;
        other.isReadyToWalk = true;
        Host.Run(8);
        // After 8 s the thief has moved on to road point index 1, past z = 240, with the boost
        // effect still off.
        Assert.Equal(1, thief.RoadPointsIndex);
        Assert.True(thief.transform.position.z > 240);
        Assert.False(thief.effect.activeSelf);

        thief.isBoosting = true;
        float z = thief.transform.position.z;
        Host.Frame();
        Assert.True(thief.effect.activeSelf);
        // With the boost on, one frame shows the effect and moves the thief 16/30 forward on z.
        Assert.Equal(z + 16 / 30f, thief.transform.position.z, 3);

        Vector3 target = thief.targetPosition.position;
        float distance = Vector3.Distance(thief.transform.position, target);
        thief.OnCrash();
        Host.Run(0.3f);
        // The crash detaches the target from its parent but keeps its world position, so the thief
        // heads to a fixed spot.
        Assert.Null(thief.targetPosition.parent);
        Assert.Equal(target, thief.targetPosition.position);
        // Within 0.3 s the thief covers more than 40% of the distance, turns to face -z, sets the
        // Animator's cash value to 2 and plays the two sounds in that order.
        Assert.True(Vector3.Distance(thief.transform.position, target) < distance * 0.6f);
        Assert.True(thief.transform.forward.z < -0.9f);
        Assert.Equal(2, thief.GetComponent<Animator>().GetInteger("cash"));
        Assert.Equal(new[] { "cashaudio", "hanjiao" }, MasterAudio.playedSounds);
        Assert.True(other.isReadyToWalk);
        Host.Run(1);
        // One second later the thief is hidden and the other robber has stopped walking too.
        Assert.False(thief.gameObject.activeSelf);
        Assert.False(other.isReadyToWalk);
    }
}
