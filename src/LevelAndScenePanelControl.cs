/*
 * Shows or hides a panel through its attached UITweens or, if none are attached, by setting the
 * object's scale to one or zero. isShow records the last call. instance points to whichever copy
 * most recently ran Start.
 */
using UnityEngine;
public class LevelAndScenePanelControl : MonoBehaviour {
    public bool isShow;
    public UITween[] uitween;


    private static LevelAndScenePanelControl _instance = null;
    public static LevelAndScenePanelControl instance { get { return _instance; } }

	// Use this for initialization
	void Start ()
    {
        _instance = this;
        isShow = false;// can't use UITween on, it's will cause UITween Stop function can not be use
        }


    [ContextMenu("Show")]
    public void Show()
    {
        isShow = true;
        // An empty uitween array falls back to scaling the object instead.
        if (uitween.Length > 0)
        {
            for (int i = 0; i < uitween.Length; i++)
            {
                uitween[i].Show();
            }
        }
        else
        {
            this.transform.localScale = Vector3.one;
        }
    }

    [ContextMenu("Hide")]
    public void Hide()
    {
        isShow = false;
        if (uitween.Length > 0)
        {
            for (int i = 0; i < uitween.Length; i++)
            {
                uitween[i].Hide();
            }
        }
        else
        {
            this.transform.localScale = Vector3.zero;
        }
    }
}
