/*
 * These xUnit facts load HUD scenes through TestGame, or add single components with Scenes.Add,
 * and advance time with Host.Run or Host.Frame before asserting on what the player would see.
 * Every fact starts by calling TestGame.Fresh or FreshFreeMode before it touches a scene, and
 * three facts finish by requiring Host.errors to be empty. Several facts post notifications
 * through NotificationCenter.DefaultCenter or call components with SendMessage, rather than
 * calling methods directly. The PurchaseButton helper saves the played-level count before it
 * creates the button, so the button's first decision sees that count.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void GarageCameraTurnsWithTheAxesDriftsAndResets()
    {
        TestGame.Fresh();
        TestGame.Load("Garage");
        CameraTouchCtrl cam = GameObject.Find("Main Camera").GetComponent<CameraTouchCtrl>();
        // Baseline yaw. With no input the yaw is expected to drift by -3 per second, so one second
        // later it reads y - 3.
        float y = cam.angle.y;
        Host.Run(1);
        Assert.Equal(y - 3, cam.angle.y, 2);
        // A TX axis of 1000 held for one second adds 500 on top of a second of drift. That gives y
        // - 6 + 500, checked to one decimal place.
        CnControls.CnInputManager.SetAxis("TX", 1000);
        Host.Run(1);
        Assert.Equal(y - 6 + 500, cam.angle.y, 1);
        CnControls.CnInputManager.SetAxis("TX", 0);
        CnControls.CnInputManager.SetAxis("TY", 1000);
        // TY inputs of 1000 and -1000 are far larger than the pitch values that result, so the
        // exact results of 5 and 70 show that the pitch is held between those limits.
        Host.Run(0.5f);
        Assert.Equal(5, cam.angle.x);
        CnControls.CnInputManager.SetAxis("TY", -1000);
        Host.Run(0.5f);
        Assert.Equal(70, cam.angle.x);
        CnControls.CnInputManager.SetAxis("TY", 0);
        Host.Run(2);
        // After more drift the smoothed yaw is expected to exceed 360 instead of wrapping.
        // ResetCamera sets the target angle to (20, 0, 0) straight away and brings nowAngle.y back
        // into 0..360.
        Assert.True(cam.nowAngle.y > 360);
        NotificationCenter.DefaultCenter.PostNotification(cam, "ResetCamera");
        Assert.Equal(new Vector3(20, 0, 0), cam.angle);
        Assert.InRange(cam.nowAngle.y, 0, 360);
        // With auto rotation off, the camera should settle within 0.1 degrees of the reset pose in
        // three seconds.
        cam.useAutoRota = false;
        Host.Run(3);
        Assert.True(Quaternion.Angle(cam.transform.rotation, Quaternion.Euler(20, 0, 0)) < 0.1f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PausePausesPoliceAndClosesASecondLaterWithTheSavedControls()
    {
        TestGame.FreshFreeMode(false);
        // CtrlType is saved before the scene loads, so the control chosen on close is ctrls[1].
        PlayerPrefs.SetInt("CtrlType", 1);
        TestGame.Load("ingameDay");
        CarParkUICtrl ui = CarParkUICtrl.single;
        ui.OpenPause();
        Assert.True(ui.pause.activeSelf);
        // Opening pause adds "police" to MasterAudio's paused groups, and closing removes it at
        // once. The panel itself stays active for about a second: it is still active at 0.9 s, and
        // at 1.1 s it is inactive with zero scale.
        Assert.Contains("police", MasterAudio.pausedGroups);
        ui.ClosePause();
        Assert.DoesNotContain("police", MasterAudio.pausedGroups);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(ui.ctrls, c => c.activeSelf));
        Host.Run(0.9f);
        Assert.True(ui.pause.activeSelf);
        Host.Run(0.2f);
        Assert.False(ui.pause.activeSelf);
        Assert.Equal(Vector3.zero, ui.pause.transform.localScale);
        // When the saved vehicle becomes the helicopter and FreashCtrl is posted, the active
        // control moves to ctrls[2].
        Main.Sington().GetUserData().vehicle = Main.Sington().helicopter;
        NotificationCenter.DefaultCenter.PostNotification(ui, "FreashCtrl");
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(ui.ctrls, c => c.activeSelf));
    }

    [Fact]
    public void PauseReopenedWithinTheCloseDelayStaysOn()
    {
        TestGame.FreshFreeMode(false);
        TestGame.Load("ingameDay");
        CarParkUICtrl ui = CarParkUICtrl.single;
        ui.OpenPause();
        ui.ClosePause();
        // Reopening halfway through the close delay must cancel the pending close. At 1.5 s in
        // total the panel is still active with full scale.
        Host.Run(0.5f);
        ui.OpenPause();
        Host.Run(1);
        Assert.True(ui.pause.activeSelf);
        Assert.Equal(Vector3.one, ui.pause.transform.localScale);
    }

    [Fact]
    public void HudShowsTimerInfoMoneyPassengersAndCountsTheResults()
    {
        TestGame.FreshFreeMode(false);
        TestGame.Load("ingameDay");
        CarParkUICtrl ui = CarParkUICtrl.single;
        // 125.7 s appears as 02:05 after one frame: 125 / 60 gives 2 minutes with 5 s left over,
        // and the fraction is dropped.
        CarParkGameRule.single.time = 125.7f;
        Host.Frame();
        Assert.Equal("02:05", ui.gameTimeText.text);
        ui.ShowInfo("Park here");
        ui.FreashGoodData("3/5");
        ui.FreshMoney(1234);
        ui.ShowPassage(4);
        ui.ToggleOHelicopterControl(false);
        // None of these calls sets totalNum. The "10" is expected to come from the loaded level.
        Assert.Equal(new[] { "Park here", "3/5", "1234", "4", "10" }, new[] { ui.infoText.text, ui.goodText.text, ui.nowMoneyText.text, ui.nowNumText.text, ui.totalNum.text });
        Assert.False(ui.helicopterControl.activeSelf);
        ui.OpenWin();
        // The star and time texts show at once. The bonus counters reach 300 and 150 within two
        // seconds, with a total of 300 + 150 = 450.
        ui.SetWinInfo(300, 150, "3 stars", "40 s", 0.5f);
        Assert.True(ui.win.activeSelf);
        Assert.Equal("3 stars", ui.starInfo.text);
        Assert.Equal("40 s", ui.timeInfo.text);
        Host.Run(2);
        Assert.Equal(new[] { "300", "150", "450" }, new[] { ui.starBonue.text, ui.timeBonus.text, ui.totalBonus.text });
        // The free-mode result works the same way. The info texts show at once, and after 2.5 s
        // the counters show 700, 200 and the given total of 900.
        ui.ShowResult("Passengers: 7", 700, "Guide: 2", 200, 900);
        Assert.True(ui.result.activeSelf);
        Assert.Equal("Passengers: 7", ui.FreeModeInfo.text);
        Assert.Equal("Guide: 2", ui.FreeModeGuideInfo.text);
        Host.Run(2.5f);
        Assert.Equal(new[] { "700", "200", "900" }, new[] { ui.FreeModeReward.text, ui.FreeModeGuideReward.text, ui.FreeModeTotal.text });
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TimeStringTruncatesToMinutesAndSeconds()
    {
        TestGame.Fresh();
        CarParkUICtrl ui = Scenes.Add<CarParkUICtrl>("HUD");
        // 59.99 gives 00:59, so the seconds are truncated, not rounded. 600 gives exactly 10:00.
        Assert.Equal("02:05", ui.GetTimeString(125.7f));
        Assert.Equal("00:59", ui.GetTimeString(59.99f));
        Assert.Equal("10:00", ui.GetTimeString(600));
    }

    [Fact]
    public void FailOpensOnceAndSetsTimeScaleBackToOne()
    {
        TestGame.FreshFreeMode(false);
        TestGame.Load("ingameDay");
        CarParkUICtrl ui = CarParkUICtrl.single;
        // OpenFail puts the time scale back to 1 from 0.3. A second call in the same scene opens
        // nothing and leaves the time scale at 0.3, so the fail panel opens only once.
        Time.timeScale = 0.3f;
        ui.OpenFail();
        Assert.True(ui.fail.activeSelf);
        Assert.Equal(1, Time.timeScale);
        ui.fail.SetActive(false);
        Time.timeScale = 0.3f;
        ui.OpenFail();
        Assert.False(ui.fail.activeSelf);
        Assert.Equal(0.3f, Time.timeScale);
    }

    [Fact]
    public void CatchingTheThiefPays400AndFliesTheMoneyToTheIcon()
    {
        TestGame.FreshFreeMode(true);
        TestGame.Load("ingameDay");
        // A second visit: the first scene's HUD no longer pays.
        TestGame.Load("ingameDay");
        int money = Main.Sington().GetUserData().money;
        GameObject thief = GameObject.Find("Thief");
        // Putting the user car on the thief pays out within one frame, and the saved
        // UserData_money rises by 400.
        CarParkGameRule.single.userCar.transform.position = thief.transform.position;
        Host.Frame();
        Assert.Equal(money + 400, PlayerPrefs.GetInt("UserData_money"));
        Transform cash = GameObject.Find("Cash(Clone)").transform;
        Object.FindObjectOfType<FlyingMoney>().PlayAnim();
        // With the time scale at zero, the test still expects the cash to move. The animation must
        // therefore advance on unscaled time.
        Time.timeScale = 0;
        Host.Run(0.4f);
        // At 0.4 s the cash is partway up, at x 0. At 1.83 s it has been reparented under
        // MoneyIcon at (-600, 300, 0) and is fading. About 0.2 s later it has been destroyed.
        Assert.InRange(cash.position.y, 1, 19);
        Assert.Equal(0, cash.position.x);
        Host.Run(1.43f);
        Assert.Equal("MoneyIcon", cash.parent.name);
        Assert.Equal(new Vector3(-600, 300, 0), cash.position);
        Assert.InRange(cash.GetComponent<CanvasGroup>().alpha, 0.3f, 0.99f);
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("Cash(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CarHeldStillInTheBayWinsAndTheClockRunningOutFails()
    {
        TestGame.FreshFreeMode(false);
        TestGame.Load("ingameDay");
        CarParkUICtrl ui = CarParkUICtrl.single;
        ParkArea2 area = GameObject.Find("ParkArea").GetComponent<ParkArea2>();
        Rigidbody car = CarParkGameRule.single.userCar.GetComponent<Rigidbody>();
        // At z 61.6 the car is outside the bay, so the timer stays at 0 and no Bar child appears.
        // At z 60 it is inside, and the timer counts about one per second.
        car.transform.position = new Vector3(0, 0, 61.6f);
        Host.Run(1);
        Assert.Equal(0, area.time);
        Assert.Null(area.transform.Find("Bar"));
        car.transform.position = new Vector3(0, 0, 60);
        Host.Run(1);
        Assert.Equal(1, area.time, 1);
        // A single frame of movement resets the timer to 0, so the car must be held still the
        // whole time.
        car.velocity = new Vector3(0, 0, 1);
        Host.Frame();
        car.velocity = Vector3.zero;
        Assert.Equal(0, area.time);
        // The win panel appears between 1.9 s and 2.1 s of stillness.
        Host.Run(1.9f);
        Assert.False(ui.win.activeSelf);
        Host.Run(0.2f);
        Assert.True(ui.win.activeSelf);
        // Once the level is won, letting the clock run out does not open the fail panel. A fresh
        // load is needed to see failure, which also shows the timer at 00:00.
        CarParkGameRule.single.time = 0.5f;
        Host.Run(1);
        Assert.False(ui.fail.activeSelf);
        TestGame.Load("ingameDay");
        CarParkGameRule.single.time = 0.5f;
        Host.Run(1);
        Assert.True(CarParkUICtrl.single.fail.activeSelf);
        Assert.Equal("00:00", CarParkUICtrl.single.gameTimeText.text);
        // A failed level is not won by parking afterwards.
        CarParkGameRule.single.userCar.transform.position = new Vector3(0, 0, 60);
        Host.Run(2.5f);
        Assert.False(CarParkUICtrl.single.win.activeSelf);
    }

    [Fact]
    public void PanelShowsAndHidesThroughItsTweensOrByScale()
    {
        TestGame.Fresh();
        LevelAndScenePanelControl panel = Scenes.Add<LevelAndScenePanelControl>("LevelPanel");
        // The panel with a tween hides and shows through that tween within 0.5 s. The panel
        // without tweens switches its own scale between zero and one immediately.
        UITween tween = Scenes.Panel("LevelList", panel.transform);
        panel.uitween = new[] { tween };
        LevelAndScenePanelControl plain = Scenes.Add<LevelAndScenePanelControl>("ScenePanel");
        Host.Frame();
        panel.Hide();
        plain.Hide();
        Assert.Equal(Vector3.zero, plain.transform.localScale);
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, tween.transform.localScale);
        Assert.False(panel.isShow);
        panel.Show();
        plain.Show();
        Assert.Equal(Vector3.one, plain.transform.localScale);
        Host.Run(0.5f);
        Assert.Equal(Vector3.one, tween.transform.localScale);
        Assert.True(panel.isShow && tween.isShow);
    }

    [Fact]
    public void ExitDialogQuitsClosesOrOpensMoreGames()
    {
        TestGame.Fresh();
        ExitGame dialog = Scenes.Add<ExitGame>("ExitDialog");
        // SendMessage calls the named methods. Yes counts one quit call. After No, the dialog is
        // gone only once a frame has passed.
        dialog.SendMessage("Yes");
        Assert.Equal(1, Host.quitCalls);
        dialog.SendMessage("No");
        Host.Frame();
        Assert.Null(GameObject.Find("ExitDialog"));
        // ShowMoreGame opens the more-games view once and also removes the dialog after a frame.
        Scenes.Add<ExitGame>("ExitDialog").SendMessage("ShowMoreGame");
        Host.Frame();
        Assert.Equal(1, MoreGameButton.openCount);
        Assert.Null(GameObject.Find("ExitDialog"));
    }

    static FirstPurchaseRewardButton PurchaseButton(int levels, System.Action onFirstShow)
    {
        // The count is saved under the Rateme played-level key before the button exists. The 0.6 s
        // run lets the button make its decision before the caller checks it.
        PlayerPrefs.SetInt(VascoGames.Rateme.RatemeLevelHandler.playedLevelCountKey, levels);
        FirstPurchaseRewardButton button = Scenes.Add<FirstPurchaseRewardButton>("FirstPurchase");
        button.firstShowAction.AddListener(() => onFirstShow());
        Host.Run(0.6f);
        return button;
    }

    [Fact]
    public void FirstPurchaseButtonShowsAfterEnoughLevelsAndFiresOncePerInstall()
    {
        TestGame.Fresh();
        int shown = 0;
        FirstPurchaseRewardButton button = PurchaseButton(3, () => shown++);
        Assert.True(button.gameObject.activeSelf);
        Assert.Equal(1, shown);
        // After CheckAllButtonState, a new button at three levels is still shown. The counter
        // stays at 1, so firstShowAction fires only once per install.
        FirstPurchaseRewardButton.CheckAllButtonState();
        Assert.True(PurchaseButton(3, () => shown++).gameObject.activeSelf);
        Assert.Equal(1, shown);
    }

    [Fact]
    public void FirstPurchaseButtonHiddenBelowTheLevelCountOrAfterAPurchase()
    {
        TestGame.Fresh();
        int shown = 0;
        // Two played levels is too few to show the button. At three levels, a recorded purchase
        // keeps it hidden, and no first-show action fires in either case.
        Assert.False(PurchaseButton(2, () => shown++).gameObject.activeSelf);
        TrimcoSDK.Instance().purchaseCount = 1;
        Assert.False(PurchaseButton(3, () => shown++).gameObject.activeSelf);
        Assert.Equal(0, shown);
    }

    [Fact]
    public void CameraOverrideMethodsRunWithoutError()
    {
        TestGame.Fresh();
        SmoothFollow follow = Scenes.Add<SmoothFollow>("Main Camera");
        OverrideLanvozaCamera camera = Scenes.Add<OverrideLanvozaCamera>("CameraOverride");
        // The data object is captured first so the test can confirm that overriding and re-reading
        // leave the same instance in place.
        SmoothFollowData data = camera.cameraData;
        camera.OverrideTargetData(follow);
        camera.ReadNowCameraData();
        Assert.Same(data, camera.cameraData);
    }
}
