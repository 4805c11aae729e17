using UnityEngine;

/// <summary>
/// One trigger of a ParkArea2 (centre or side); counts the player's vehicle colliders inside it.
/// </summary>
public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    // The last vehicle collider that entered; it carries BusRoadInfo and its parent the Rigidbody.
    public Transform target;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.gameObject.tag == "Player")
        {
            hitCount++;
            target = other.transform;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.root.gameObject.tag == "Player")
        {
            hitCount--;
        }
    }
}
