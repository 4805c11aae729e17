using UnityEngine;

/// <summary>
/// Rotor power from 0 to 1: rises while the lift axis is held and falls back when released.
/// </summary>
public class Helicopter : MonoBehaviour
{
    public float powerValue;
    // Power change per second.
    public float powerRate = 1;

    void Update()
    {
        float target = CnControls.CnInputManager.GetAxis("LeftVertical") != 0 ? 1 : 0;
        powerValue = Mathf.MoveTowards(powerValue, target, powerRate * Time.deltaTime);
    }
}
