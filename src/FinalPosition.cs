/*
 * Empty marker component that FlyingMoney searches for as the money's destination.
 */
using UnityEngine;

public class FinalPosition : MonoBehaviour {
}
