/*
 * Drives a garage character's idle gestures and facing. One coroutine turns on a single random
 * gesture bool, waits 1–5 seconds, then repeats. Another coroutine turns the character every 0.1 s
 * relative to the main camera. With direction 1 it faces away along the camera-to-character line;
 * with -1 it faces the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GaragePeopleAI : MonoBehaviour {

    Animator animator;
    public string[] AnimParameters = new string[3] { "CrossArm", "Wave", "HandOnHips" };
    Camera _Camera;
    public int direction = 1;
    Transform target;
    Transform current;
    Vector3 targetForward;
    public bool doChangeGuesture = true;

    // Use this for initialization
    void Start ()
    {
        if (!animator)
        { 
            animator = GetComponent<Animator>();
        }
        _Camera = Camera.main;
        StartCoroutine(DOChangeGuesture());

        current = transform;
        target = _Camera.transform;
        StartCoroutine(DoUpdate());
	}
	
    IEnumerator DOChangeGuesture()
    {
        while (doChangeGuesture)
        {
            ChangeGuesture();
            // The int overload of Random.Range excludes its maximum, so each wait is a whole 1 to
            // 5 seconds.
            float waiTime = Random.Range(1, 6);
            yield return new WaitForSeconds(waiTime);
        }
        // Setting doChangeGuesture to false ends the loop after the current wait.
        yield return null;
    }

    public void ChangeGuesture()
    {
        for (int i = 0; i < AnimParameters.Length; i++)
        {
            // Clearing every bool first leaves only the chosen gesture on.
            animator.SetBool(AnimParameters[i], false);
        }

        int ran = Random.Range(0, AnimParameters.Length);
        animator.SetBool(AnimParameters[ran], true);
    }

    IEnumerator DoUpdate()
    {
        while (true)
        {
            if (target != null)
            {
                targetForward = current.position - target.position;
                // Zeroing y keeps the turn horizontal, so the character stays upright.
                targetForward.y = 0;

                targetForward *= direction;

                current.forward = targetForward.normalized;
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
