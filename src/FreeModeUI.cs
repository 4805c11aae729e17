/*
 * Switches scene objects between the free-mode and normal-mode sets, and between the car and
 * helicopter sets. Start reads the saved mode from ModeInfo, and SetModeUI then applies the
 * current vehicle from the user data and the passenger rule.
 */
using UnityEngine;

public class FreeModeUI : MonoBehaviour {

	public GameObject[] freeModeUI;
	public GameObject[] nomalModeUI;
	public GameObject[] carVehicle;
	public GameObject[] helicopterVehicle;
	public GameObject passager;

	// Use this for initialization
	void Start () {
		SetModeUI (ModeInfo.GetSington ().IsInFreeMode());
	}

	public void SetModeUI(bool isFreeMode){
		for (int i = 0; i < freeModeUI.Length; i++) {
			freeModeUI [i].SetActive (isFreeMode);
		}
		for (int i = 0; i < nomalModeUI.Length; i++) {
			nomalModeUI [i].SetActive (!isFreeMode);
		}
		// Any vehicle other than Main's car is treated as the helicopter here.
		SetVehicleMode (Main.Sington().GetUserData().vehicle == Main.Sington().car);

		// passager is optional and shows only in free mode with the car.
		if (passager != null) {
			setPassager ();
		}
	}

	public void SetVehicleMode(bool isCarVehicle){
		for (int i = 0; i < carVehicle.Length; i++) {
			carVehicle [i].SetActive (isCarVehicle);
		}
		for (int i = 0; i < helicopterVehicle.Length; i++) {
			helicopterVehicle [i].SetActive (!isCarVehicle);
		}
	}

	public void setPassager(){
		if (ModeInfo.GetSington ().IsInFreeMode () && Main.Sington ().GetUserData ().vehicle == Main.Sington ().car) {
			passager.SetActive (true);
		} else {
			passager.SetActive (false);
		}
	}
}
