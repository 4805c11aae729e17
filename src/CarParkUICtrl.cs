/*
 * Runs the in-game HUD and result panels of a drive scene. Each frame it writes the rule's
 * remaining time as mm:ss, and it opens and closes the pause, fail, win and free-mode result
 * panels through named UITween animations. Start stores the instance in the static single,
 * subscribes ShowReward to FreeModeThief.OnCash and listens for the "FreashCtrl" notification. The
 * control layout is therefore rebuilt at start, on that notification and each time the pause
 * closes. Reward figures count up through DoAnimatonNum after a delay, while plain texts are set
 * at once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class CarParkUICtrl : MonoBehaviour
{

    public int RewardNumber = 1000;
    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text goodText;
    public Text infoText;
    public GameObject pause;
    public GameObject win, fail;

    //报告
    public Text starBonue, timeBonus, totalBonus;
    public Text starInfo, timeInfo, missinfo;
    public GameObject blackmask;



    public bool isShowFail;
    public GameObject[] ctrls;
    public static CarParkUICtrl single;
    public LightButton lightButton;

    public Text bestTime;
    public FlyingMoney cashReward;

    public GameObject ThiefCamera;
    public CanvasGroup startBlack;



    public Text FreeModeInfo;//Game Info
    public Text FreeModeReward;//Rewards
    public Text FreeModeGuideInfo;//guide Info
    public Text FreeModeGuideReward;//Guide reward
    public Text FreeModeTotal;//Total

    /// <summary>
    /// Fills the free-mode result panel. The "win" tween is first set to its hidden state so
    /// ShowTween plays from hidden, and the pause panel is closed on the way. The three counters
    /// then count from 0 to the given values, and _Total is shown as passed rather than summed
    /// here.
    /// </summary>
    public void ShowResult(string _info, int _rewardInfo, string _guideNum, int _reward, int _Total)
    {

        Debug.Log("show result step2--->");
        UITween.SetTweenHide("win");
        ClosePause();
        result.SetActive(true);
        UITween.ShowTween("win");

        FreeModeInfo.text = _info;

        // The counters start one second after the panel opens; both info texts are set before
        // that.
        DOVirtual.DelayedCall(1, () =>
        {
            FreeModeReward.gameObject.GetComponent<DoAnimatonNum>().StartAnimation(0, _rewardInfo);
            FreeModeGuideReward.gameObject.GetComponent<DoAnimatonNum>().StartAnimation(0, _reward);
            FreeModeTotal.gameObject.GetComponent<DoAnimatonNum>().StartAnimation(0, _Total);

        });

        FreeModeGuideInfo.text = _guideNum;



    }


    void Start()
    {
        single = this;
        ThiefCamera.SetActive(false);
        FreeModeThief.OnCash += ShowReward;

        FreashCtrl();

        NotificationCenter.DefaultCenter.AddObserver(this, "FreashCtrl");
        // The mask object is destroyed, not hidden, half a second after the scene starts.
        Destroy(blackmask, 0.5f);
    }

    // The HUD goes with its scene: stops listening, so a later drive scene pays the reward once.
    void OnDestroy()
    {
        FreeModeThief.OnCash -= ShowReward;
    }


    //暂停
    public void OpenPause()
    {
        MasterAudio.PauseSoundGroup("police");
        // This cancels a pending delayed deactivation from ClosePause, so reopening within a
        // second of closing does not have the panel switched off by the older call.
        DOTween.Kill("ClosePause");
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    //end time
    public string GetTimeString(float mtime)
    {
        // Example: 125.7 s gives M = 2 and S = (int)5.7 = 5, which shows as "02:05". Minutes are
        // not wrapped into hours, so 3725 s shows as "62:05".
        int M = (int)(mtime / 60);
        int S = (int)(mtime - M * 60);
        return M.ToString("00") + ":" + S.ToString("00");
    }

    //刷新ctrl
    public void FreashCtrl()
    {

        // When the selected vehicle is not the car, only the last entry of ctrls is shown.
        // Otherwise the entry at the saved "CtrlType" index (default 0) is shown, so ctrls must be
        // non-empty and that index must be in range.
        if (Main.Sington().GetUserData().vehicle != Main.Sington().car)
        {
            for (int i = 0; i < ctrls.Length; i++)
            {
                ctrls[i].SetActive(false);
            }
            ctrls[ctrls.Length - 1].SetActive(true);
        }
        else
        {
            for (int i = 0; i < ctrls.Length; i++)
            {
                ctrls[i].SetActive(false);
            }
            ctrls[PlayerPrefs.GetInt("CtrlType", 0)].SetActive(true);
        }

    }

    //close
    public void ClosePause()
    {
        MasterAudio.UnpauseSoundGroup("police");
        FreashCtrl();
        UITween.HideTween("Pause");
        // The delay lets the Pause hide tween play before the panel deactivates, and the id lets
        // OpenPause cancel it.
        DOVirtual.DelayedCall(1f, () => { pause.SetActive(false); }).SetId("ClosePause");
    }

    //fail
    public void OpenFail()
    {

        MasterAudio.StopAllOfSound("police");
        // Police sounds stop on every call, but the flag lets the fail panel open and the time
        // scale reset only once.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            TimeManager.scale = 1;
            isShowFail = true;
        }
    }

    //win
    public void OpenWin()
    {
        MasterAudio.StopAllOfSound("police");
        win.SetActive(true);
        UITween.ShowTween("win");
    }

    /// <summary>
    /// The total counts to timeB + starB; for example, 300 and 150 count up to 450. The texts are
    /// set immediately and the counters start after delaytime seconds.
    /// </summary>
    public void SetWinInfo(int starB, int timeB, string starsinfoB, string timeinfoB, float delaytime = 0)
    {

        DOVirtual.DelayedCall(delaytime, () =>
        {
            starBonue.GetComponent<DoAnimatonNum>().StartAnimation(0, starB);
            timeBonus.GetComponent<DoAnimatonNum>().StartAnimation(0, timeB);
            totalBonus.GetComponent<DoAnimatonNum>().StartAnimation(0, timeB + starB);
        });


        starInfo.text = starsinfoB;
        timeInfo.text = timeinfoB;
    }

    void Update()
    {
        FreashTime();
    }

    public void ShowInfo(string info)
    {
        infoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void FreashGoodData(string info)
    {
        goodText.text = info;
    }

    private void FreashTime()
    {
        // Same mm:ss arithmetic as GetTimeString, read from gameRule.time on every frame.
        int M = (int)(gameRule.time / 60);
        int S = (int)(gameRule.time - M * 60);
        gameTimeText.text = M.ToString("00") + ":" + S.ToString("00");
    }

    public void ShowReward()
    {
        cashReward.PlayAnim();
        // Adds a fixed 400 to the saved money for each OnCash event.
        Main.Sington().GetUserData().money += 400;
    }

    public GameObject result;
    public Text nowMoneyText;
    public Text nowNumText;
    public Text totalNum;

    public void FreshMoney(int _money)
    {

        nowMoneyText.text = _money.ToString();
    }

    public void ShowPassage(int num)
    {

        nowNumText.text = num.ToString();
        // The total is read through the static CarParkGameRule.single rather than the gameRule
        // field.
        totalNum.text = CarParkGameRule.single.carTotal.ToString();
    }

    public GameObject helicopterControl;
    public void ToggleOHelicopterControl(bool flag){
        helicopterControl.SetActive(flag);
    }
}
