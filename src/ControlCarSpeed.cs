/*
 * Caps a rigidbody's speed at maxVelocity, but only while the named axis is pushed past axisFlot
 * on either Unity's input or the cross-platform input. The rest of the time the speed is not
 * limited. Car and body default to this object and its Rigidbody.
 */
using UnityEngine;

public class ControlCarSpeed : MonoBehaviour {
    public GameObject car;
    public Rigidbody rigidbody;
    public string axisname = "Horizontal";
    public float axisFlot = 0.6f;
    public float maxVelocity =10;

    // Use this for initialization
    void Start () {
        if (car == null)
        {
            car = this.transform.gameObject;
        }
        if (rigidbody == null)
        {
            rigidbody = car.GetComponent<Rigidbody>();
        }
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Mathf.Abs(UnityEngine.Input.GetAxis(axisname)) > axisFlot || Mathf.Abs(UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis(axisname)) > axisFlot)
        {
            if (Vector3.Magnitude(rigidbody.velocity) > maxVelocity)
            {
                // Rescales the velocity and keeps its direction: a speed of 15 with maxVelocity 10
                // is multiplied by 10/15.
                rigidbody.velocity = (maxVelocity / Vector3.Magnitude(rigidbody.velocity)) * rigidbody.velocity;
            }
        }
    }

    /// <summary>
    /// Runs the same lookup as Start from the inspector context menu, so the fields can be filled
    /// before play.
    /// </summary>
    [ContextMenu("Get")]
    public void GetBody()
    {
        if (car == null)
        {
            car = this.gameObject;
        }
        if (rigidbody == null)
        {
            rigidbody = car.GetComponent<Rigidbody>();
        }
    }
}
