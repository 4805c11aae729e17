/*
 * Drives the main menu. Awake hides the three unlock panels and sets lock icons from ModeInfo's
 * checks, and Start syncs the sound and music toggles with the saved volumes. Each mode button
 * either sets the vehicle and PlayerPrefs flags and loads a scene, or, when the mode is locked,
 * toggles that mode's unlock panel. Unlock methods for ads, rewards or purchase write a
 * PlayerPrefs flag, refresh the icons and rerun the mode handler, which now finds the mode open
 * and loads the garage. Purchases go through ZallalinSDK with this component passed in, and the
 * completed purchase is handled in the BuySucceeded override.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : ZallalinComponent {
    public Toggle music, sound;
    public string helpTweenName;
    private bool isSettingOpen;
    public GameObject[] roadPrefabs;

    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;

    public GameObject LockHelicopterFreemodeImage;
    public GameObject nomalHelicopterFreemodeImage;
    public GameObject LockHelicopterLevelImage;
    public GameObject nomalHelicopterLevelImage;

    public UITween carFreeModeTween;
    public UITween helicopterFreeModeTween;
    public UITween helicopterLevelModeTween;

    public string freeModePrice = "$3.99";

    public string freeModeKey = "FreeModeKey_6";

    void Awake()
    {
        // The panels are set hidden before the lock check, so every unlock panel starts closed
        // whatever its state in the scene.
        carFreeModeTween.SetHide();
        helicopterFreeModeTween.SetHide();
        helicopterLevelModeTween.SetHide();
        CheckFreeModeIsUnlock();

        //first game
        if (Main.Sington().isfirstgame)
        {
            // On a first game, every road prefab is instantiated at the position stored in the
            // prefab.
            for (int i = 0; i < roadPrefabs.Length; i++)
            {
                Instantiate(roadPrefabs[i]);
            }
        }
    }

    public void CheckFreeModeIsUnlock()
    {



        if (!ModeInfo.GetSington().UnlockFreeMode())
        {

            LockFreemodeImage.SetActive(true);
        }
        else
        {
            LockFreemodeImage.SetActive(false);
        }

        if (!ModeInfo.GetSington().UnlockHelicopterFreeMode())
        {
            LockHelicopterFreemodeImage.SetActive(true);
        }
        else
        {
            LockHelicopterFreemodeImage.SetActive(false);
        }

        if (!ModeInfo.GetSington().UnlockHelicopterLevelMode())
        {
            LockHelicopterLevelImage.SetActive(true);
        }
        else
        {
            LockHelicopterLevelImage.SetActive(false);
        }
    }




    // Use this for initialization
    void Start()
    {
        Main.Sington();
        UITween.ShowTween("Cover");
        // A toggle is switched off only when the saved volume is exactly 0; any other value leaves
        // it as set in the scene.
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            sound.isOn = false;
        }
        if (PersistentAudioSettings.MusicVolume == 0)
        {
            music.isOn = false;
        }
    }
    public void UnlockFreeModeByWatchAD()
    {
        // This writes the literal key "FreeModeIsUnLock". OnFreeMode then loads the garage only if
        // ModeInfo.UnlockFreeMode returns true.
        PlayerPrefs.SetInt("FreeModeIsUnLock", 1);
        OnFreeMode();
    }
    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
    }
    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
    }

    public void OnSetting()
    {
        if (!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }
        else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }

    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    {
      
        ChangeScene.StartChange("Help", 2f);
    }

    public void OnPlayer()
    {

        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        Main.Sington().GetUserData().vehicle = Main.Sington().car;
        // When "FristTime" is 0, the player goes straight into "ingameDay" at level 1 instead of
        // the garage. The flag is then set, so later presses open the Garage.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0)
        {
            //fristgame
            Main.Sington().GetUserData().nowlevel = 1;
            Loading.LoadScene("ingameDay");
            PlayerPrefs.SetInt("FristTime", 1);
            Main.Sington().isfirstgame = false;

        }
        else
        {
            Loading.LoadScene("Garage");
            Main.Sington().isfirstgame = false;

        }
    }
    public void OnPlyerHelicopter()
    {

        if (ModeInfo.GetSington().UnlockHelicopterLevelMode())
        {
            PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
            Main.Sington().GetUserData().vehicle = Main.Sington().helicopter;
            Loading.LoadScene("Garage");
            Main.Sington().isfirstgame = false;
        }
        else
        {
            // Pressing while locked toggles this mode's panel. Opening it first hides any other
            // open panel and logs an analytics event, and a second press hides it again.
            if (helicopterLevelModeTween.isHide)
            {
                HideAllPanelTween();

                helicopterLevelModeTween.Show();
                AnalyticsEvent.LogUnlockGameModeShowMenu("Helicopter Level Mode");
            }
            else
            {
                helicopterLevelModeTween.Hide();
            }
        }
    }

    public void OnFreeMode()
    {

        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            Main.Sington().GetUserData().vehicle = Main.Sington().car;

            // "FirstFree" is shared with the helicopter free mode, so isFirstFree is true only for
            // whichever free mode is entered first. Both branches load the Garage and write the
            // same two flags.
            if (PlayerPrefs.GetInt("FirstFree") == 0)
            {
                PlayerPrefs.SetInt("FirstFree", 1);
                Main.Sington().isFirstFree = true;
                Loading.LoadScene("Garage");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
            }
            else
            {
                Main.Sington().isFirstFree = false;
                Loading.LoadScene("Garage");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
            }
        }
        else
        {
            if (carFreeModeTween.isHide)
            {
                HideAllPanelTween();

                carFreeModeTween.Show();
                AnalyticsEvent.LogUnlockGameModeShowMenu("Car Free Mode");
            }
            else
            {
                carFreeModeTween.Hide();
            }
        }
    }

    public void OnHelicopterFreeMode()
    {
        if (ModeInfo.GetSington().UnlockHelicopterFreeMode())
        {
            Main.Sington().GetUserData().vehicle = Main.Sington().helicopter;

            if (PlayerPrefs.GetInt("FirstFree") == 0)
            {
                PlayerPrefs.SetInt("FirstFree", 1);
                Main.Sington().isFirstFree = true;
                Loading.LoadScene("Garage");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
            }
            else
            {
                Main.Sington().isFirstFree = false;
                Loading.LoadScene("Garage");
                PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
                PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
            }
        }
        else
        {
            if (helicopterFreeModeTween.isHide)
            {
                HideAllPanelTween();

                helicopterFreeModeTween.Show();
                AnalyticsEvent.LogUnlockGameModeShowMenu("Helicopter Free Mode");
            }
            else
            {
                helicopterFreeModeTween.Hide();
            }
        }
    }

    public void HideAllPanelTween()
    {
        // Only panels whose isShow is true are hidden.
        if (helicopterLevelModeTween.isShow)
        {
            helicopterLevelModeTween.Hide();
        }
        if (helicopterFreeModeTween.isShow)
        {
            helicopterFreeModeTween.Hide();
        }
        if (carFreeModeTween.isShow)
        {
            carFreeModeTween.Hide();
        }

    }
    /// <summary>
    /// Loads the garage in free mode without checking the unlock and without changing the vehicle
    /// already in user data.
    /// </summary>
    public void EnterFreeMode()
    {
        Main.Sington().isFirstFree = false;
        Loading.LoadScene("Garage");
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
    }

    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }
    public void FreshStarNumber()
    {

    }

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this, GetFreeModePurchaseKey());
    }

    public string GetFreeModePurchaseKey()
    {
        return freeModeKey;
    }

    public override void BuySucceeded()
    {
        // Unlike UnlockFreeMode, this refreshes the icons and closes "FreeModePanel" but does not
        // enter the mode.
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        CheckFreeModeIsUnlock();
        ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
    }
    public void UnlockHelicopterFreeMode()
    {
        // After the flag is written, OnHelicopterFreeMode finds the mode unlocked and loads the
        // garage.
        PlayerPrefs.SetInt(ModeInfo.GetSington().HelicopterFreeModeIsUnlock, 1);
        CheckFreeModeIsUnlock();
        OnHelicopterFreeMode();
    }
    public void UnlockHelicopterLevelMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().HelicopterLevelModeIsUnlock, 1);
        CheckFreeModeIsUnlock();
        OnPlyerHelicopter();
    }
    public void UnlockFreeMode()
    {
        Debug.Log("unlock free mode");
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        CheckFreeModeIsUnlock();
        OnFreeMode();
    }

}
