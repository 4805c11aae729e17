/*
 * Singleton that persists across scenes and runs the fuel economy over UserData.gameOil and
 * MaxOil. Start derives the seconds per fuel unit and the amount drained per tick, seeds
 * PlayerPrefs timestamps on first run, and starts a coroutine that drains fuel every 0.1 s while
 * decreaseOil is set. Update adds fuel by wall-clock time, including time that passed while the
 * app was closed, and keeps remainAddoilTime for the panels. When the tank empties,
 * DecreasePLayerLife posts OnBuyOil once, and OilAddCanvas.OnClose re-arms it.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class OilAdder : ZallalinComponent
{
	/// <summary>
	/// Seconds until the tank is full, as shown by OiShowlPanel and OilAddCanvas.
	/// </summary>
	public float remainAddoilTime;
	
	/// <summary>
	/// Timestamp when the next unit is due, on the same scale as NowSeconds.
	/// </summary>
	private double lastLifeTime;
	/// <summary>
	/// Compared against second-based timestamps, this adds 24 hours.
	/// </summary>
	private float WaitTime_24Hour = 86400f;
	private float oneLifeWaitTime;
	
	private float decreaseTime;
	
	public float RemainTime_24Hour;
	private double futureTime_24Hour;
	
	private static OilAdder sington;
	
	public float oilMax;
	/// <summary>
	/// When MaxOil is exactly 100, the stored amount already equals the percentage.
	/// </summary>
	public bool oisIsOneHunddrent = false;
	
	public string lastRemainTime_Oil = "lastRemainTime_Oil";
	public string realMoneyBuy_Oil = "realMoneyBuy_Oil";
	public string futureTime_24Hour_Oil = "futureTime_24Hour_Oil";
	
	public bool decreaseOil = false;
	public bool postOnBuyOil = true;
	public bool showADsFlag = true;
	
	public bool waitToAddOne = true;

	/// <summary>
	/// OilPesent and OilIsFull read this PlayerPrefs key rather than UserData.gameOil, defaulting
	/// to MaxOil when the key is missing.
	/// </summary>
	public string gameoil = "UserData_gameOil";

	private float waitTimeToCheckDecreaseOil = 0.10f;
	public float DecreaseOilPerSecond = 20f;

	public static OilAdder GetSington ()
	{
		if (sington == null) {
			GameObject go = new GameObject ();
			go.name = "OilAdderSington";
			DontDestroyOnLoad (go);
			sington = go.AddComponent<OilAdder> ();
		}
		return sington;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Example: oilAddTime 3000 and MaxOil 100 give 30 s per unit.
		oneLifeWaitTime = Main.Sington ().GetUserData ().oilAddTime / Main.Sington ().GetUserData ().MaxOil;
		
		// Evaluated left to right, for example 100 / 50 * 0.1 = 0.2 units per tick, which empties
		// the tank after 50 s of driving.
		decreaseTime = Main.Sington ().GetUserData ().MaxOil / Main.Sington ().GetUserData ().oilUseEmptyTime * waitTimeToCheckDecreaseOil;
		
		if (Main.Sington ().GetUserData ().MaxOil == 100) {
			oisIsOneHunddrent = true;
		}
		
		if (PlayerPrefs.GetInt ("fristStart_Oil", 0) == 0) {
			PlayerPrefs.SetInt ("fristStart_Oil", 1);
			// On first run, the next unit is due one interval from now and the purchase flag is
			// cleared.
			PlayerPrefs.SetString (lastRemainTime_Oil, (NowSeconds () + oneLifeWaitTime).ToString ());
			PlayerPrefs.SetString (futureTime_24Hour_Oil, (NowSeconds () + WaitTime_24Hour).ToString ());
			PlayerPrefs.SetInt (realMoneyBuy_Oil, 0);
		}
		
		lastLifeTime = double.Parse (PlayerPrefs.GetString (lastRemainTime_Oil));
		StartCoroutine (DecreaseOil ());
		
		showADsFlag = true;
	}

	void Update(){
		if (CanUpdateOil ()) {
			// The value is negative once the unit is overdue. More than one interval overdue
			// grants the whole elapsed units: with 30 s and -95, 3 units are added and the
			// leftover 5 s is dropped when the timer restarts from now.
			float oneLifeRemainTime = (float)(lastLifeTime - NowSeconds ());
			if (oneLifeRemainTime < (-oneLifeWaitTime)) {
				int timep = (int)Mathf.Abs (oneLifeRemainTime / oneLifeWaitTime);
				AddPlayerLife (timep);
				PlayerPrefs.SetString (lastRemainTime_Oil, (NowSeconds () + oneLifeWaitTime).ToString ());
				lastLifeTime = double.Parse (PlayerPrefs.GetString (lastRemainTime_Oil));
			} else {
				// Exactly one unit is due within this interval.
				if (oneLifeRemainTime <= (0)) {
					AddPlayerLife (1);
					PlayerPrefs.SetString (lastRemainTime_Oil, (NowSeconds () + oneLifeWaitTime).ToString ());
					lastLifeTime = double.Parse (PlayerPrefs.GetString (lastRemainTime_Oil));
				}
				// Example: 40 missing units at 30 s each with 12 s left gives 1212 s.
				remainAddoilTime = ((Main.Sington ().GetUserData ().MaxOil - Main.Sington ().GetUserData ().gameOil) * oneLifeWaitTime) + oneLifeRemainTime;
			}
		} else {
			// While not refilling, the due time keeps rolling forward, so time spent full or in
			// ingame free mode never builds up into a bulk grant.
			remainAddoilTime = (Main.Sington ().GetUserData ().MaxOil - Main.Sington ().GetUserData ().gameOil) * oneLifeWaitTime;
			float oneLifeRemainTime = (float)(lastLifeTime - NowSeconds ());
			if (oneLifeRemainTime <= (0)) {
				PlayerPrefs.SetString (lastRemainTime_Oil, (NowSeconds () + oneLifeWaitTime).ToString ());
				lastLifeTime = double.Parse (PlayerPrefs.GetString (lastRemainTime_Oil));
			}
		}
	}
	
	public float OilPesent(){
		float a ;
		if (oisIsOneHunddrent) {
			a = PlayerPrefs.GetFloat (gameoil, Main.Sington ().GetUserData ().MaxOil);
		} else {
			// Example: 45 stored out of MaxOil 150 gives 30.
			a = 100 * (PlayerPrefs.GetFloat(gameoil, Main.Sington ().GetUserData ().MaxOil) / Main.Sington ().GetUserData ().MaxOil);
		}
		return a;
	}
	
	public bool OilIsFull(){
		if (PlayerPrefs.GetFloat (gameoil, Main.Sington ().GetUserData ().MaxOil) >= Main.Sington ().GetUserData ().MaxOil) {
			return true;
		}
		return false;
	}

	public bool CanAddOil ()
	{
		// Refills apply in ingame scenes only after the purchase.
		if (PlayerPrefs.GetInt (GetSington ().realMoneyBuy_Oil) == 1) {
			return true;
		}
		
		if (Application.loadedLevelName.Contains ("ingame")) {
			return false;
		}
		return true;
	}

	public bool CanUpdateOil ()
	{
		// Refilling pauses during ingame free-mode play and otherwise runs whenever the tank is
		// below max.
		if (Application.loadedLevelName.Contains("ingame") && ModeInfo.GetSington ().IsInFreeMode ()) {
			return false;
		}
		if (Main.Sington ().GetUserData ().gameOil < Main.Sington ().GetUserData ().MaxOil) {
			return true;
		}
		return false;
	}
	
	// Fuel timestamps are seconds since 1970, so they stay comparable across a year boundary.
	public static double NowSeconds ()
	{
		return (System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	# region player
	public void AddPlayerLife (float i)
	{
		if (CanAddOil () && Main.Sington ().GetUserData ().gameOil < Main.Sington ().GetUserData ().MaxOil) {
			// Clamps at max, so 98.5 + 3 becomes 100.
			if (Main.Sington ().GetUserData ().gameOil + i < Main.Sington ().GetUserData ().MaxOil) {
				Main.Sington ().GetUserData ().gameOil += i;
			} else {
				Main.Sington ().GetUserData ().gameOil = Main.Sington ().GetUserData ().MaxOil;
			}
		}
	}
	
	/// <summary>
	/// Uses the same clamp as AddPlayerLife but skips CanAddOil, so rewards apply in any scene.
	/// </summary>
	public void WatchADsdPlayerLife (float i)
	{
		if (Main.Sington ().GetUserData ().gameOil < Main.Sington ().GetUserData ().MaxOil) {
			if (Main.Sington ().GetUserData ().gameOil + i < Main.Sington ().GetUserData ().MaxOil) {
				Main.Sington ().GetUserData ().gameOil += i;
			} else {
				Main.Sington ().GetUserData ().gameOil = Main.Sington ().GetUserData ().MaxOil;
			}
		}
	}
	
	public void DecreasePLayerLife (float i)
	{
		// With the purchase flag set, this drain does nothing.
		if (PlayerPrefs.GetInt (realMoneyBuy_Oil) == 0) {
			if (Main.Sington ().GetUserData ().gameOil > 0) {
				// Subtracts without clamping, so 0.1 - 0.2 leaves -0.1 until the next tick sets it
				// to 0.
				Main.Sington ().GetUserData ().gameOil -= i;
			} else {
				Main.Sington ().GetUserData ().gameOil = 0;
				// postOnBuyOil allows a single post per empty tank until OilAddCanvas.OnClose sets
				// it again.
				if (postOnBuyOil) {
					postOnBuyOil = false;
					
					if (showADsFlag) {
						showADsFlag = false;//show one time
					}
					Invoke ("DelayPost", 0.1f);
				}
			}
		}
	}
	#endregion
	
	# region DecreaseLife
	public void DelayPost(){
		NotificationCenter.DefaultCenter.PostNotification (this, "OnBuyOil");
		// Drain stops here, until OilUseCheck sets decreaseOil again.
		decreaseOil = false;
	}
	
	IEnumerator DecreaseOil ()
	{
		yield return new WaitForSeconds (waitTimeToCheckDecreaseOil);
		if (decreaseOil) {
			DecreasePLayerLife (decreaseTime);
		}
		// After each wait it starts a fresh copy of itself, giving a tick every 0.1 s for the
		// object's lifetime.
		StartCoroutine (DecreaseOil ());
	}
	#endregion

	public void SetTime(Text text,float time){
		// Under an hour the format is mm:ss, so 125.7 shows 02:05. Otherwise TimeSpan gives
		// hh:mm:ss, and its Hours part wraps at 24, so 90000 s shows 01:00:00.
		if (time < 60 * 60) {
			int m = (int)(time / 60);
			int s = (int)(time - (m * 60));
			text.text = m.ToString ("00") + ":" + s.ToString ("00");
		} else {
			TimeSpan t = TimeSpan.FromSeconds (time);
			text.text = string.Format ("{0:D2}:{1:D2}:{2:D2}",t.Hours,t.Minutes,t.Seconds);
		}
	}
}
