/*
 * Fuel gauge for free mode. It shows the fuel percentage and the time until full, and when fuel is
 * low it warns with a sound and vibration. Outside free mode, Start shrinks the panel to zero
 * scale and Update does nothing. After the permanent-fuel purchase it shows an infinity sign with
 * a full bar and stops updating. Start registers for the name OnBuyOil, the notification
 * OilAdder.DelayPost posts when the tank empties, and OnBuyOil opens the OilAddCanvas prefab.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using MasterAudioUtils;

public class OiShowlPanel : MonoBehaviour {

	public Text pesentText;
	public Image pesentImage;
	public Text remainText;
	public Image realMoneyBuy_OilFlag;
	public GameObject button;
	/// <summary>
	/// Also works as the "keep updating" switch: it is cleared once fuel is permanent so that
	/// Update stops.
	/// </summary>
	private bool isFree = false;

	public GameObject warningFlag;
	public GameObject warningFlag2;
	public string warningSoundName;
	AudioSource warningEffect;
	public float oilWarningLimitMin = 5f;

	public bool useDeviceVibrate = true;
	public float vibrateIntervalTimeLimit = 2.0f;
	/// <summary>
	/// With the default 2 s interval, Time.time must pass 1 before the first vibration, because 1 +
	/// 1 would not exceed 2.
	/// </summary>
	float lastVibrateTime = -1;

	public GameObject[] oilCar;
	public GameObject[] oilHelicopter;

	public void OnBuyOil()
	{
		// The final true makes the delayed call ignore Time.timeScale, so it still fires while the
		// game is paused.
		DOVirtual.DelayedCall(0.1f,()=>
		{
			Instantiate(Resources.Load("OilAddCanvas"));
		},true);
	}

	public bool CheckWarningFlag()
	{
		// No warning while fuel is refilling on its own. Otherwise it warns at or below
		// oilWarningLimitMin, for example at 4.9 with the default 5.
		if (OilAdder.GetSington ().CanUpdateOil ()) {
			return false;
		}
		if (Main.Sington ().GetUserData ().gameOil <= oilWarningLimitMin) {
			return true;
		}
		return false;
	}

	public void ToggleWarning(bool flag){
		if (flag) {
			// The AudioSource is cached, so later warnings only call Play on it again.
			if (warningEffect == null) {
				warningEffect = Main.PlaySoundEffect (warningSoundName);
			}
			if (warningEffect != null) {
				if (!warningEffect.isPlaying) {
					warningEffect.Play ();
				}
			}
		} else {
			if (warningEffect != null) {
				if (warningEffect.isPlaying) {
					warningEffect.Stop ();
				}
			}
			}

		if (warningFlag != null) {
			// A flag is changed only when its state differs from flag, and each flag shows only
			// for its own vehicle, so the car flag stays off with the helicopter.
			if (warningFlag.activeSelf != flag) {
				if (Main.Sington ().GetUserData ().vehicle == Main.Sington ().car) {
					warningFlag.SetActive (flag);
				} else {
					warningFlag.SetActive (false);
				}
			}
		}

		if (warningFlag2 != null) {
			if (warningFlag2.activeSelf != flag) {
				if (Main.Sington ().GetUserData ().vehicle == Main.Sington ().helicopter) {
					warningFlag2.SetActive(flag);
				} else {
					warningFlag2.SetActive(false);
				}
			}
		}

		if (flag) {
			// Throttles vibration to at most once per vibrateIntervalTimeLimit seconds while the
			// warning stays on.
			if ((Time.time - lastVibrateTime) > vibrateIntervalTimeLimit) {
				Handheld.Vibrate ();
				lastVibrateTime = Time.time;
			}
		}
	}

	// Use this for initialization
	void Start (){

		isFree = ModeInfo.GetSington ().IsInFreeMode ();
		if (isFree == false) {
			// Returning here leaves the OnBuyOil observer unregistered for this panel.
			this.transform.localScale = Vector3.zero;
			ToggleWarning (false);
			return;
		}

		if (OilAddCanvas.isForEverOil ()) {
			isFree = false;
			ToggleWarning (false);
			if (button) {
				button.SetActive(false);
			}
			if (pesentText) {
				pesentText.text = "∞";
			}
			if (realMoneyBuy_OilFlag) {
				realMoneyBuy_OilFlag.enabled = false;
			}
			pesentImage.fillAmount = 1;
		}

		NotificationCenter.DefaultCenter.AddObserver (this, "OnBuyOil");

		// Only scenes whose name contains "ingame" turn on the per-frame FreashReduce call.
		if(Application.loadedLevelName.Contains("ingame"))
		{
			useOil = true;
		}

		// Both loops index oilCar and oilHelicopter together, so the two arrays need the same
		// length.
		if (Main.Sington ().GetUserData ().vehicle == Main.Sington ().car) {
			for (int i =0;i < oilCar.Length; i++){
				oilCar [i].SetActive (true);
				oilHelicopter [i].SetActive (false);
			}
		} else {
			for (int i =0;i < oilHelicopter.Length; i++){
				oilCar [i].SetActive (false);
				oilHelicopter [i].SetActive (true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isFree == false) {
			return;
		}
		ToggleWarning (CheckWarningFlag());
		FreshData ();
		if (OilAddCanvas.isForEverOil ()) {
			isFree = false;
			if (button != null) {
				if (button.activeSelf) {
					button.SetActive (false);
				}
			}
			pesentText.text = "∞";
			pesentImage.fillAmount = 1;
			if(realMoneyBuy_OilFlag){
				realMoneyBuy_OilFlag.enabled = false;
			}
		}
		if (useOil) {
			FreashReduce ();
		}
	}
	bool isGameing;
	bool useOil = false;
	private void FreashReduce()
	{
		}

	public void FreshData(){
		float remainTime = OilAdder.GetSington ().remainAddoilTime;
		OilAdder.GetSington ().SetTime (remainText, remainTime);
		// OilPesent is already 0–100. Example: 37.6 shows "38%" and fills 0.376.
		pesentText.text = Mathf.RoundToInt ( OilAdder.GetSington ().OilPesent()).ToString () + "%";
		pesentImage.fillAmount = OilAdder.GetSington ().OilPesent () / 100;
		if(realMoneyBuy_OilFlag)
		{
			// The flag image shows only while the real-money purchase flag in PlayerPrefs is 1.
			realMoneyBuy_OilFlag.enabled = (PlayerPrefs.GetInt(OilAdder.GetSington().realMoneyBuy_Oil) == 1?true:false);
		}
	}
}
