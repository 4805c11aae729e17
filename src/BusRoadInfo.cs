using UnityEngine;

/// <summary>
/// The vehicle's door route; the second-to-last point is the door.
/// </summary>
public class BusRoadInfo : MonoBehaviour
{
    public Transform[] list;
}
