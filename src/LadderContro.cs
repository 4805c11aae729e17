/*
 * Plays the ladder's up or down Animator state from the Inspector context menu, and subscribes
 * this component to PlayUp and PlayDown notifications in Start.
 */
using UnityEngine;

public class LadderContro : MonoBehaviour {
	public Animator ladderAnimator;

	void Start () {
		ladderAnimator = GetComponent<Animator>();
		NotificationCenter.DefaultCenter.AddObserver(this, "PlayUp");
		NotificationCenter.DefaultCenter.AddObserver(this, "PlayDown");
	}

    [ContextMenu("PlayDown")]
    public void PlayDown()
    {
        this.GetComponent<Animator>().Play("LadderAnimation_Down");
    }

    [ContextMenu("PlayUp")]
    public void PlayUp()
    {
        this.GetComponent<Animator>().Play("LadderAnimation_Up");
    }
}
