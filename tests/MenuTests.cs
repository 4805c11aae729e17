/*
 * These facts drive the Cover menu, the Loading scene, the coin display and ModeInfo, and check
 * scene changes, saved PlayerPrefs keys, lock images and tween panels. LoadCover loads the Cover
 * scene and returns its Cover component. Shown judges a tween panel by its x scale. SetStars saves
 * three stars for each level from 1 to n. The waits used with Host.Run reflect the timing: 1.5 s
 * to reach Loading, Help or Shop, and 3.5 s to pass through loading into Garage.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static Cover LoadCover()
    {
        TestGame.Load("Cover");
        return Object.FindObjectOfType<Cover>();
    }

    static bool Shown(UITween panel)
    {
        // A panel only counts as shown once it is near full scale, so a tween that is still
        // opening reads as hidden.
        return panel.transform.localScale.x > 0.99f;
    }

    static void SetStars(int levels)
    {
        // Level keys start at 1. SetStars(3) writes level1_nowStars to level3_nowStars, for 9
        // stars in total.
        for (int i = 1; i <= levels; i++)
        {
            PlayerPrefs.SetInt("level" + i + "_nowStars", 3);
        }
    }

    [Fact]
    public void FirstPlayGoesThroughLoadingIntoLevelOneLaterPlaysIntoGarage()
    {
        TestGame.Fresh();
        Cover cover = LoadCover();
        // The vehicle, level and free-mode flag are set to other values so the test can see the
        // first play overwrite them. It expects car, level 1, IsFreeMode 0 and FristTime 1.
        Main.Sington().GetUserData().vehicle = "helicopter";
        Main.Sington().GetUserData().nowlevel = 5;
        PlayerPrefs.SetInt("IsFreeMode", 1);
        cover.SendMessage("OnPlayer");
        // The menu is in Loading after 1.5 s and in ingameDay after 3.5 s.
        Host.Run(1.5f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Host.Run(2);
        Assert.Equal("ingameDay", Application.loadedLevelName);
        Assert.Equal("car", Main.Sington().GetUserData().vehicle);
        Assert.Equal(1, Main.Sington().GetUserData().nowlevel);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFreeMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("FristTime"));
        // With FristTime now saved, a second Play goes to Garage instead of level one.
        LoadCover().OnPlayer();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TapOnLockedFreeModeShowsItsUnlockPanelAndLogsIt()
    {
        TestGame.Fresh();
        Cover cover = LoadCover();
        // On a fresh install free mode is locked. Tapping it opens the unlock tween, stays on
        // Cover and logs the analytics path shown.
        Assert.True(cover.LockFreemodeImage.activeSelf);
        Assert.False(Shown(cover.carFreeModeTween));
        cover.OnFreeMode();
        Host.Run(2);
        Assert.True(Shown(cover.carFreeModeTween));
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Contains("Unlock Game Mode/Show Menu/Car Free Mode", GoogleAnalyticsV4.instance.events);
    }

    [Fact]
    public void LockedModeTapsShowOnlyOnePanelSecondTapHidesAndLockImagesFollowUnlocks()
    {
        TestGame.Fresh();
        Cover cover = LoadCover();
        // When two locked modes are tapped one after the other, only the later panel is shown.
        // Tapping the same mode again hides its panel. The test expects three logged events after
        // these four taps.
        cover.OnFreeMode();
        cover.OnHelicopterFreeMode();
        Host.Run(0.5f);
        Assert.False(Shown(cover.carFreeModeTween));
        Assert.True(Shown(cover.helicopterFreeModeTween));
        cover.OnPlyerHelicopter();
        Host.Run(0.5f);
        Assert.False(Shown(cover.helicopterFreeModeTween));
        Assert.True(Shown(cover.helicopterLevelModeTween));
        cover.OnPlyerHelicopter();
        Host.Run(0.5f);
        Assert.False(Shown(cover.helicopterLevelModeTween));
        Assert.Equal(3, GoogleAnalyticsV4.instance.events.Count);
        Assert.True(cover.LockHelicopterFreemodeImage.activeSelf);
        Assert.True(cover.LockHelicopterLevelImage.activeSelf);
        // Saving the helicopter-level unlock and checking again clears only that lock image. The
        // other two stay locked.
        PlayerPrefs.SetInt("HelicopterLevelModeIsUnlock", 1);
        cover.CheckFreeModeIsUnlock();
        Assert.True(cover.LockFreemodeImage.activeSelf);
        Assert.True(cover.LockHelicopterFreemodeImage.activeSelf);
        Assert.False(cover.LockHelicopterLevelImage.activeSelf);
        Assert.Equal("Cover", Application.loadedLevelName);
    }

    [Fact]
    public void UnlockedModesEnterGarageWithTheirVehicleFirstFreeOnlyOnce()
    {
        TestGame.FreshFreeMode(false);
        Cover cover = LoadCover();
        Main.Sington().GetUserData().vehicle = "helicopter";
        // Unlocking free mode clears its lock image, sets isFirstFree and enters Garage with the
        // car. The flags IsFreeMode and HaveEnteredFreeMode are both saved as 1.
        cover.UnlockFreeMode();
        Assert.False(cover.LockFreemodeImage.activeSelf);
        Assert.True(Main.Sington().isFirstFree);
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal("car", Main.Sington().GetUserData().vehicle);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("HaveEnteredFreeMode"));
        // Entering helicopter free mode next clears isFirstFree, so the first-free state happens
        // only once. Helicopter level mode keeps the helicopter but saves IsFreeMode as 0.
        LoadCover().UnlockHelicopterFreeMode();
        Assert.False(Main.Sington().isFirstFree);
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal("helicopter", Main.Sington().GetUserData().vehicle);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        LoadCover().UnlockHelicopterLevelMode();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal("helicopter", Main.Sington().GetUserData().vehicle);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFreeMode"));
        LoadCover().EnterFreeMode();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        Assert.False(Main.Sington().isFirstFree);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PaidPurchasesUnlockFreeModeAndGiveUnlimitedFuel()
    {
        TestGame.Fresh();
        Cover cover = LoadCover();
        // A successful purchase from the Cover unlocks free mode but stays on Cover. A purchase
        // from FreeModePopPanel enters Garage.
        cover.BuySucceeded();
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Assert.False(cover.LockFreemodeImage.activeSelf);
        Host.Run(1);
        Assert.Equal("Cover", Application.loadedLevelName);
        Object.FindObjectOfType<FreeModePopPanel>().BuySucceeded();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        // A successful oil purchase makes oil last forever, saves realMoneyBuy_Oil as 1 and raises
        // gameOil from 10 to 100. The popup is destroyed a frame later, which Unity's overloaded
        // == reports as null.
        Main.Sington().GetUserData().gameOil = 10;
        GameObject popup = (GameObject)Object.Instantiate(Resources.Load("OilAddCanvas"));
        Host.Frame();
        popup.GetComponent<OilAddCanvas>().BuySucceeded();
        Host.Frame();
        Assert.True(OilAddCanvas.isForEverOil());
        Assert.Equal(1, PlayerPrefs.GetInt("realMoneyBuy_Oil"));
        Assert.Equal(100, Main.Sington().GetUserData().gameOil);
        Assert.True(popup == null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RealMoneyBuysStayUnpaidAndUnlockNothing()
    {
        TestGame.Fresh();
        Cover cover = LoadCover();
        // OnRealMoneyBuy on each of the three purchase surfaces is expected to change no scene,
        // key, lock or popup.
        cover.OnRealMoneyBuy();
        Object.FindObjectOfType<FreeModePopPanel>().OnRealMoneyBuy();
        GameObject popup = (GameObject)Object.Instantiate(Resources.Load("OilAddCanvas"));
        Host.Frame();
        popup.GetComponent<OilAddCanvas>().OnRealMoneyBuy();
        Host.Run(3.5f);
        Assert.Equal("Cover", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Assert.True(cover.LockFreemodeImage.activeSelf);
        Assert.False(OilAddCanvas.isForEverOil());
        Assert.Equal(0, PlayerPrefs.GetInt("realMoneyBuy_Oil"));
        Assert.True(popup != null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SettingsSaveVolumesTogglePanelAndOpenHelpAndAdUnlock()
    {
        TestGame.Fresh();
        // Both volumes are zeroed before the Cover loads, so both toggles start off. Switching a
        // toggle on or off writes 1 or 0 to its volume.
        PersistentAudioSettings.MusicVolume = 0;
        PersistentAudioSettings.MixerVolume = 0;
        Cover cover = LoadCover();
        UITween setting = GameObject.Find("Setting").GetComponent<UITween>();
        Assert.False(cover.music.isOn);
        Assert.False(cover.sound.isOn);
        cover.sound.isOn = true;
        cover.music.isOn = true;
        Assert.Equal(1, PersistentAudioSettings.MixerVolume);
        Assert.Equal(1, PersistentAudioSettings.MusicVolume);
        cover.sound.isOn = false;
        Assert.Equal(0, PersistentAudioSettings.MixerVolume);
        // OnSetting toggles the settings panel. OnCloseSetting hides it even straight after it was
        // opened.
        cover.OnSetting();
        Host.Run(0.5f);
        Assert.True(Shown(setting));
        cover.OnSetting();
        Host.Run(0.5f);
        Assert.False(Shown(setting));
        cover.OnSetting();
        cover.OnCloseSetting();
        Host.Run(0.5f);
        Assert.False(Shown(setting));
        cover.OnSetting();
        Host.Run(0.5f);
        Assert.True(Shown(setting));
        // The watch-ad unlock enters Garage in free mode. Help then loads the Help scene.
        cover.UnlockFreeModeByWatchAD();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        LoadCover().OnHelp();
        Host.Run(1.5f);
        Assert.Equal("Help", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CoinsShowSeparatedMoneyRefreshedAndAddButtonOffInShop()
    {
        TestGame.Fresh();
        // 1234567 is shown grouped after one frame. A later money change appears within 0.5 s.
        Main.Sington().GetUserData().money = 1234567;
        LoadCover();
        Coins coins = Object.FindObjectOfType<Coins>();
        Host.Frame();
        Assert.Equal("1,234,567", coins.text.text);
        Assert.True(coins.addButton.enabled);
        Assert.Same(coins.normalSprite, coins.bg.sprite);
        Main.Sington().GetUserData().money = 2000;
        Host.Run(0.5f);
        Assert.Equal("2,000", coins.text.text);
        // Inside the Shop scene, the Coins there disable the add button and its image and switch
        // the background to the disabled sprite.
        coins.OnShop();
        Host.Run(1.5f);
        Assert.Equal("Shop", Application.loadedLevelName);
        coins = Object.FindObjectOfType<Coins>();
        Assert.False(coins.addButton.enabled);
        Assert.False(coins.addButtonImage.enabled);
        Assert.Same(coins.disableAddButtonSprite, coins.bg.sprite);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SeparatedNumberGroupsThousandsLeftOfTheDecimalPoint()
    {
        TestGame.Fresh();
        // Only the digits before the decimal point are grouped. For example, 12345.6789 becomes
        // 12,345.6789, and 999 is left unchanged.
        Assert.Equal("1,234,567", Coins.ToSeparatedNumber("1234567"));
        Assert.Equal("123,456", Coins.ToSeparatedNumber("123456"));
        Assert.Equal("999", Coins.ToSeparatedNumber("999"));
        Assert.Equal("12,345.6789", Coins.ToSeparatedNumber("12345.6789"));
    }

    [Fact]
    public void LoadingShowsSpinnerOrFreeTipsThenFillsBarAndActivatesScene()
    {
        TestGame.FreshFreeMode(true);
        // LoadScene switches to Loading first. At 1.1 s the bar is empty and the normal tips show.
        // At 2.0 s the menu is still in Loading.
        Loading.LoadScene("Garage");
        Host.Run(1.1f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Loading loading = Object.FindObjectOfType<Loading>();
        Assert.Equal(0, loading.loading.fillAmount);
        Assert.True(loading.NormalTips.activeSelf);
        Assert.False(loading.freeTips.gameObject.activeSelf);
        Host.Run(0.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        float fill = 0;
        // The loop stops after at most 30 frames. fill keeps the bar value from the last frame
        // spent in Loading, which should be 0.9 to three decimals.
        for (int i = 0; i < 30 && Application.loadedLevelName == "Loading"; i++)
        {
            fill = loading.loading.fillAmount;
            Host.Frame();
        }
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(0.9f, fill, 3);
        Host.Run(1);
        // Going into ingameDay in free mode shows the free tips instead, with the text of
        // freeTipsList[3].
        Loading.LoadScene("ingameDay");
        Host.Run(1.1f);
        loading = Object.FindObjectOfType<Loading>();
        Assert.True(loading.freeTips.gameObject.activeSelf);
        Assert.False(loading.NormalTips.activeSelf);
        Assert.Equal(loading.freeTipsList[3], loading.freeTips.text);
        Host.Run(2);
        Assert.Equal("ingameDay", Application.loadedLevelName);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ModeInfoSetsFirstLaunchDefaultsCountsStarsAndKeepsCarPose()
    {
        TestGame.Fresh();
        // IsFreeMode is saved as 1, but after ModeInfo's first frame the free mode and all three
        // unlocks read false. Saving the keys again makes them read true, so each query reads
        // PlayerPrefs at the time it is called.
        PlayerPrefs.SetInt("IsFreeMode", 1);
        ModeInfo info = ModeInfo.GetSington();
        Host.Frame();
        Assert.False(info.IsInFreeMode());
        Assert.False(info.UnlockFreeMode());
        Assert.False(info.UnlockHelicopterFreeMode());
        Assert.False(info.UnlockHelicopterLevelMode());
        PlayerPrefs.SetInt("IsFreeMode", 1);
        PlayerPrefs.SetInt("HelicopterFreeModeIsUnlock", 1);
        PlayerPrefs.SetInt("HelicopterLevelModeIsUnlock", 1);
        Assert.True(info.IsInFreeMode());
        Assert.True(info.UnlockHelicopterFreeMode());
        Assert.True(info.UnlockHelicopterLevelMode());
        // Levels 1 to 19 give 57 stars. Level 41 adds nothing, while level 40 brings the total to
        // 60, so only levels up to 40 are counted. At 60 stars free mode can be offered, until
        // HaveEnteredFreeMode is saved.
        SetStars(19);
        PlayerPrefs.SetInt("level41_nowStars", 3);
        Assert.Equal(57, info.NowStarNumber());
        Assert.False(info.ShowCanPlayFreeMode());
        PlayerPrefs.SetInt("level40_nowStars", 3);
        Assert.Equal(60, info.NowStarNumber());
        Assert.True(info.ShowCanPlayFreeMode());
        PlayerPrefs.SetInt("HaveEnteredFreeMode", 1);
        Assert.False(info.ShowCanPlayFreeMode());
        // The stored car position and angle are read back unchanged.
        info.StoreCarPosition(new Vector3(1, 2, 3), new Vector3(0, 90, 0));
        Assert.Equal(2, info.oldCarPosition().y);
        Assert.Equal(90, info.oldCarAngle().y);
    }

    [Fact]
    public void FirstLaunchDefaultsDoNotWipeALaterUnlock()
    {
        TestGame.Fresh();
        // After an unlock and a trip to Garage, loading the Cover again must keep FreeModeIsUnLock
        // at 1 and the lock image hidden.
        LoadCover().UnlockFreeMode();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Cover cover = LoadCover();
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        Assert.False(cover.LockFreemodeImage.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EnoughSavedStarsUnlockFreeModeOnlyWithStarUnlockOn()
    {
        TestGame.FreshFreeMode(false);
        // Twenty levels at three stars give 60 stars, but the lock stays while useStarUnlock is
        // off. With it on, dropping level 20 to 2 stars (59) only shows the panel. Restoring it to
        // 3 stars unlocks free mode, and the next tap enters Garage.
        PlayerPrefs.SetInt("FirstFree", 1);
        SetStars(20);
        Cover cover = LoadCover();
        Assert.True(cover.LockFreemodeImage.activeSelf);
        ModeInfo.GetSington().useStarUnlock = true;
        PlayerPrefs.SetInt("level20_nowStars", 2);
        cover.OnFreeMode();
        Assert.True(cover.carFreeModeTween.isShow);
        Assert.Equal(0, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        PlayerPrefs.SetInt("level20_nowStars", 3);
        cover.CheckFreeModeIsUnlock();
        Assert.False(cover.LockFreemodeImage.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("FreeModeIsUnLock"));
        cover.OnFreeMode();
        Host.Run(3.5f);
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        Assert.Empty(Host.errors);
    }
}
