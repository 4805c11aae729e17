/*
 * Refuel dialog built from a prefab. It offers fuel for a rewarded video, fuel for coins, or a
 * real-money purchase that makes fuel permanent. Start wires the reward button callbacks, sets the
 * button masks from the purchase and fill state, registers for CheckBuyState notifications and
 * fills in the labels. Update refreshes both countdowns each frame. Each grant goes through
 * OilAdder.WatchADsdPlayerLife, gives car control back when a CarParkGameRule exists, and closes
 * the dialog, which re-arms OilAdder's out-of-fuel notification.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;
using MasterAudioUtils;

public class OilAddCanvas : ZallalinComponent
{
	public RewardWatchAdButton WatchReward;
	
	public GameObject watchADsMask;
	public GameObject buyButtonMask;
	public GameObject buyButton;
	public GameObject waitBuyButton;
	public Text remainTime_24Hour;
	public Text remainTime_OneLife;
	public Text watchAdAwardPesentText;
	public GameObject garageButton;
	
	/// <summary>
	/// This and coinAddOilPersent are percentages of MaxOil, so 50 with MaxOil 100 adds 50 units.
	/// </summary>
	public float watchAdAwardPesent = 50;
	
	public int coinPrice;
	public Text coinPriceText;
	
	public float coinAddOilPersent = 60;
	public Text coinAddPesentText;
	
	public string oilPrice = "$1.99";
	public string oilKey = "OilKey_2.99";
	public Text realMoneyText;
	/// <summary>
	/// OiShowlPanel reads this key through isForEverOil, while BuySucceeded writes the same text as
	/// a literal.
	/// </summary>
	public static string isForEverOilKey = "isForEverOil";
	# region LifeCycle
	
	void Start ()
	{
		if (WatchReward != null) {
			// Plain assignment replaces any handlers set earlier on these button fields.
			WatchReward.finishWatchAdAction = SuccessWatchADs;
			WatchReward.availableActionButton = OnClickWatchVideo;
		}
		
		CheckBuyState ();
		NotificationCenter.DefaultCenter.AddObserver (this, "CheckBuyState");
		
		StartFreshData ();
		
		GoogleAnalyticsV4.instance.LogEvent ("Show OilAdd Canvas", Application.loadedLevelName, string.Empty, 0);
	}
	
	public void StartFreshData ()
	{
		if (watchAdAwardPesentText != null) {
			watchAdAwardPesentText.text = watchAdAwardPesent.ToString () + "%";
		}
		
		if (coinAddPesentText != null) {
			coinAddPesentText.text = coinAddOilPersent.ToString () + "%";
		}
		
		if (realMoneyText != null) {
			realMoneyText.text = oilPrice.ToString ();
		}
		
		if (coinPriceText != null) {
			coinPriceText.text = coinPrice.ToString ();
		}
	}
	
	public void CheckBuyState ()
	{
		// The purchase takes precedence over a full tank. A buyer sees the waiting button with the
		// ad option masked, and a non-buyer with a full tank gets both options masked.
		if (PlayerPrefs.GetInt (OilAdder.GetSington ().realMoneyBuy_Oil) == 1) {
			waitBuyButton.SetActive (true);
			watchADsMask.SetActive (true);
			buyButtonMask.SetActive (false);
		} else if (OilAdder.GetSington ().OilIsFull ()) {
			waitBuyButton.SetActive (false);
			watchADsMask.SetActive (true);
			buyButtonMask.SetActive (true);
		} else {
			waitBuyButton.SetActive (false);
			watchADsMask.SetActive (false);
			buyButtonMask.SetActive (false);
		}
		
		// The garage shortcut appears only in scenes whose name contains "ingame".
		if(Application.loadedLevelName.Contains("ingame"))
		{
			garageButton.SetActive(true);
		}
		else
		{
			garageButton.SetActive(false);
		}
	}
	
	public void Update ()
	{
		FreshTime ();
	}
	
	public void FreshTime ()
	{
		if (OilAdder.GetSington ().OilIsFull () == false) {
			// When the tank is full, the one-unit countdown shows 00:00 instead of
			// remainAddoilTime.
			OilAdder.GetSington ().SetTime (remainTime_OneLife, OilAdder.GetSington ().remainAddoilTime);
		} else {
			OilAdder.GetSington ().SetTime (remainTime_OneLife, 0);
		}
		
		OilAdder.GetSington ().SetTime (remainTime_24Hour, OilAdder.GetSington ().RemainTime_24Hour);
	}
	
	# endregion
	# region Reward
	public void OnRealMoneyBuy ()
	{
		ZallalinSDK.Instance ().BillItem (this, oilKey);
	}
	
	public override void BuySucceeded ()
	{
		MasterAudio.PlaySound ("Buy");
		PlayerPrefs.SetInt ("isForEverOil", 1);
		PlayerPrefs.SetInt (OilAdder.GetSington ().realMoneyBuy_Oil, 1);
		// Time is stored on OilAdder's scale, seconds since 1970, plus 86400.
		PlayerPrefs.SetString (OilAdder.GetSington ().futureTime_24Hour_Oil, (OilAdder.NowSeconds () + 60 * 60 * 24).ToString ());
		// Passing MaxOil fills the tank from any level after clamping, and because it bypasses
		// CanAddOil it also works in ingame scenes.
		OilAdder.GetSington ().WatchADsdPlayerLife (Main.Sington ().GetUserData ().MaxOil);
		if (CarParkGameRule.single) {
			CarParkGameRule.single.userCar.canControl = true;
		}
		// Closing sets postOnBuyOil, so the next empty tank can prompt again.
		OnClose ();
		GoogleAnalyticsV4.instance.LogEvent ("Oil Add by dollar", Application.loadedLevelName, string.Empty, 0);
	}
	
	private void SuccessWatchADs ()
	{
		AddOilPersent (watchAdAwardPesent);
		GoogleAnalyticsV4.instance.LogEvent ("Oil Add by watchad", Application.loadedLevelName, string.Empty, 0);
	}
	
	public void OnCoinBuyOil ()
	{
		// Deducts and grants only when money covers coinPrice; otherwise nothing happens.
		if (Main.Sington ().GetUserData ().money >= coinPrice) {
			Main.Sington ().GetUserData ().money -= coinPrice;
			AddOilPersent (coinAddOilPersent);
			GoogleAnalyticsV4.instance.LogEvent ("Oil Add by coins", Application.loadedLevelName, string.Empty, 0);
		}
	}
	
	private void AddOilPersent (float persent)
	{
		MasterAudio.PlaySound ("Buy");
		// Example: 60 percent of MaxOil 100 is 60 units, and from gameOil 70 the result clamps to
		// 100.
		OilAdder.GetSington ().WatchADsdPlayerLife (persent * Main.Sington ().GetUserData ().MaxOil / 100);
		if (CarParkGameRule.single) {
			CarParkGameRule.single.userCar.canControl = true;
		}
		OnClose ();
	}
	
	public static bool isForEverOil ()
	{
		return PlayerPrefs.GetInt (isForEverOilKey, 0) == 1;
	}
	# endregion
	void OnClickWatchVideo (RewardWatchAdButton target)
	{
		ZallalinSDK.Instance ().WatchRewardUnityVideoAd (target);
	}
	
	public void OnClose ()
	{
		OilAdder.GetSington ().postOnBuyOil = true;
		// Destroying the dialog's GameObject ends its per-frame countdown refresh.
		GameObject.Destroy (this.gameObject);
	}
	
	public void OnGarage ()
	{
		Loading.LoadScene ("Garage", "Loading");
	}
}
