using System;
using UnityEngine;

/// <summary>
/// The free-mode thief: the player's vehicle running into it crashes it and pays the cash reward.
/// </summary>
public class FreeModeThief : MonoBehaviour
{
    public static Action OnCash;
    public bool hasCash;

    void OnTriggerEnter(Collider other)
    {
        if (!hasCash && other.transform.root.gameObject.tag == "Player")
        {
            hasCash = true;
            GetComponent<normalRobberMove>().OnCrash();
            if (OnCash != null)
            {
                OnCash();
            }
        }
    }
}
