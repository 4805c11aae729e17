/*
 * Marks fuel as in use while any movement axis is non-zero, and once the gauge reads empty it
 * bleeds off the car's horizontal speed. It works only in ingame scenes in free mode. Each frame
 * it sets OilAdder.decreaseOil, which the OilAdder coroutine checks on its 0.1 s ticks.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class OilUseCheck : MonoBehaviour
{
	AxisTouchButton DpadAxis;
	public Rigidbody userCarRigidbody;

	public string oilAxis = "Vertical";

	public bool useOil = true;
	public float oilEmptyFreezeLerpTime = 0.5f;

	// Use this for initialization
	void Start ()
	{
		if(ModeInfo.GetSington ().IsInFreeMode () &&Application.loadedLevelName.Contains("ingame"))
		{
			useOil = true;
		}
		else
		{
			useOil = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (useOil == false) {
			return;
		}
		CheckUse ();
	}

	public void CheckUse ()
	{
		// Any of the four axes counts as driving.
		if (CrossPlatformInputManager.GetAxis (oilAxis) != 0 || CnControls.CnInputManager.GetAxis ("LeftVertical") != 0 || CnControls.CnInputManager.GetAxis ("Horizontal") != 0 || CnControls.CnInputManager.GetAxis ("Vertical") != 0) {
			OilAdder.GetSington ().decreaseOil = true;
		} else {
			OilAdder.GetSington ().decreaseOil = false;
		}

		// Picks up the car's Rigidbody once CarParkGameRule has a car, since it may not exist at
		// Start.
		if (userCarRigidbody == null && CarParkGameRule.single != null && CarParkGameRule.single.userCar != null) {
			userCarRigidbody = CarParkGameRule.single.userCar.GetComponent<Rigidbody> ();
		}

		if (OilAdder.GetSington ().OilPesent () > 0) {
			if (DpadAxis != null) {
				DpadAxis.axisValue *= 1;
			}
		} else {
			if (DpadAxis != null) {
				DpadAxis.axisValue *= 0;
			}

			if (userCarRigidbody != null) {
				Vector3 v = userCarRigidbody.velocity;
				v.y = 0;
				// Lerp clamps t at 1. Speed 0.2 with 0.5 keeps 60 percent, and any speed of 0.5 or
				// more stops horizontal motion at once. Vertical speed is restored next, so
				// gravity still applies.
				v = Vector3.Lerp (v, Vector3.zero, v.magnitude / oilEmptyFreezeLerpTime);
				v.y = userCarRigidbody.velocity.y;

				userCarRigidbody.velocity = v;
			}
		}

	}
}
