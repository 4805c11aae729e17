using UnityEngine;

/// <summary>
/// Marker component; NewRoadCreater finds the start and end tiles' parking lots by it.
/// </summary>
public class ParkingLotControl : MonoBehaviour {
}
