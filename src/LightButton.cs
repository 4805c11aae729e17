using UnityEngine;

/// <summary>
/// Marker component; CarParkUICtrl keeps a reference to it.
/// </summary>
public class LightButton : MonoBehaviour {
}
