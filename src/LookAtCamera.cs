using UnityEngine;

/// <summary>
/// Turns the object to face the main camera, staying upright.
/// </summary>
public class LookAtCamera : MonoBehaviour
{
    void Update()
    {
        Vector3 target = Camera.main.transform.position;
        target.y = transform.position.y;
        transform.LookAt(target);
    }
}
