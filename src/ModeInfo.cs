/*
 * Lazily created singleton that persists across scenes and holds the PlayerPrefs key names for
 * game modes and the saved car pose, plus queries over those keys. GetSington builds its
 * GameObject on the first call. GameStartSet seeds the mode flags to 0 once per install, guarded
 * by its own flag key. Free mode can also be unlocked by the summed stars of the first 40 levels
 * when useStarUnlock is set.
 */
using UnityEngine;
using UnityEngine.Events;

public class ModeInfo : MonoBehaviour {
	/// <summary>
	/// Only the instance GetSington creates is stored here; a ModeInfo placed in a scene is not
	/// assigned to it.
	/// </summary>
	private static ModeInfo sington;

	public bool useStarUnlock = false;

	/// <summary>
	/// These strings are PlayerPrefs key names, not values, so renaming one leaves data saved under
	/// the old key unread.
	/// </summary>
	public string IsFreeMode = "IsFreeMode";
	public string FreeModeIsUnLock = "FreeModeIsUnLock";
	public string HaveEnteredFreeMode = "HaveEnteredFreeMode";

	public string HelicopterFreeModeIsUnlock = "HelicopterFreeModeIsUnlock";
	public string HelicopterLevelModeIsUnlock = "HelicopterLevelModeIsUnlock";

	public string carPosition_X = "carPosition_X";
	public string carPosition_Y = "carPosition_Y";
	public string carPosition_Z = "carPosition_Z";

	public string carAngle_X = "carAngle_X";
	public string carAngle_Y = "carAngle_Y";
	public string carAngle_Z = "carAngle_Z";

	public static ModeInfo GetSington(){
		if (sington == null) {
			GameObject go = new GameObject ();
			go.name = "ModeInfoSington";
			DontDestroyOnLoad (go);
			sington = go.AddComponent<ModeInfo> ();
		}
		return sington;
	}

	public void StoreCarPosition(Vector3 position,Vector3 angle){
		PlayerPrefs.SetFloat (carPosition_X, position.x);
		PlayerPrefs.SetFloat (carPosition_Y, position.y);
		PlayerPrefs.SetFloat (carPosition_Z, position.z);
		PlayerPrefs.SetFloat (carAngle_X, angle.x);
		PlayerPrefs.SetFloat (carAngle_Y, angle.y);
		PlayerPrefs.SetFloat (carAngle_Z, angle.z);
	}

	public Vector3 oldCarPosition (){
		// PlayerPrefs.GetFloat returns 0 for missing keys, so before StoreCarPosition has run this
		// yields the origin.
		Vector3 p = new Vector3(PlayerPrefs.GetFloat(carPosition_X),PlayerPrefs.GetFloat(carPosition_Y),PlayerPrefs.GetFloat(carPosition_Z));
		return p;
	}

	public Vector3 oldCarAngle(){
		Vector3 angle = new Vector3(PlayerPrefs.GetFloat(carAngle_X),PlayerPrefs.GetFloat(carAngle_Y),PlayerPrefs.GetFloat(carAngle_Z));
		return angle;
	}

	void Start(){
		GameStartSet ();
	}

	public void GameStartSet(){
		// The guard key makes this run only once, so later calls, such as the one from
		// FreeModePopPanel.Awake, find 1 and change nothing.
		if (PlayerPrefs.GetInt ("FristTime_Set", 0) == 0) {
			PlayerPrefs.SetInt (IsFreeMode, 0);
			PlayerPrefs.SetInt (FreeModeIsUnLock, 0);
			PlayerPrefs.SetInt (HaveEnteredFreeMode, 0);
			PlayerPrefs.SetInt ("FristTime_Set", 1);
		}
	}

	public bool IsInFreeMode(){
		if (PlayerPrefs.GetInt (IsFreeMode) == 1) {
			return true;
		}
		return false;
	}

	public bool UnlockFreeMode(){
		// Reaching the threshold writes the unlock flag, so the second check keeps passing
		// afterwards. Example: threshold 60 and 62 stars sets the flag and returns true.
		if (NowStarNumber () >= Main.Sington ().GetUserData ().FreeModeUnockStarNumber && useStarUnlock) {
			PlayerPrefs.SetInt (FreeModeIsUnLock, 1);
			return true;
		}
		if (PlayerPrefs.GetInt (FreeModeIsUnLock) == 1) {
			return true;
		}
		return false;
	}

	public bool UnlockHelicopterFreeMode(){
		if (PlayerPrefs.GetInt (HelicopterFreeModeIsUnlock) == 1) {
			return true;
		}
		return false;
	}

	public bool UnlockHelicopterLevelMode(){
		if (PlayerPrefs.GetInt (HelicopterLevelModeIsUnlock) == 1) {
			return true;
		}
		return false;
	}

	public bool ShowCanPlayFreeMode()
	{
		// Uses the star threshold whether or not useStarUnlock is set, and stays true only while
		// HaveEnteredFreeMode is 0.
		if (PlayerPrefs.GetInt (HaveEnteredFreeMode,0) == 0 && NowStarNumber () >= Main.Sington ().GetUserData ().FreeModeUnockStarNumber) {
			return true;
		}
		return false;
	}

	public int NowStarNumber(){
		int number = 0;
		// Sums a fixed 40 levels, so GetNowLevelData must accept indices 0 to 39.
		for(int i =0 ;i<40;i++){
			number += Main.Sington ().GetNowLevelData (i).nowStars;
		}
		return number;
		}
}
