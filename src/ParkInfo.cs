using UnityEngine;

/// <summary>
/// Marker component; ParkArea2 destroys its object (the park progress bar) when parking fails.
/// </summary>
public class ParkInfo : MonoBehaviour {
}
