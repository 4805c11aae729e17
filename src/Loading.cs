/*
 * Runs a loading screen for the scene named in the static loadName, which LoadScene sets before
 * switching to the loading scene. Start picks which tip UI to show and, in async mode, starts the
 * load after one second with scene activation held back. Update then moves the progress value and
 * sets allowSceneActivation once the load reaches its hold point near 0.9. In free mode the
 * progress value creeps and the tips rotate. In non-async mode the screen instead counts down
 * keepTime and then hands off to FadeEffect.DoChangeScene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{

    /// <summary>
    /// Target scene name; it must be set before this component's Start runs, because Start and
    /// Update both compare it with "ingameDay".
    /// </summary>
    public static string loadName;
    //异步载入
    public bool isAsync = true;
    /// <summary>
    /// Stays null until StartLoadScene runs, so Update's fill-amount block does nothing during the
    /// first second.
    /// </summary>
    private AsyncOperation async;
    /// <summary>
    /// Whole-number percent of the load, used only by the non-free async branch to decide when to
    /// release activation.
    /// </summary>
    private int progress;
    public float value;
    public float keepTime = 0;
    /// <summary>
    /// Captures the starting keepTime so the timed mode can turn the remaining time into a 0-to-1
    /// fraction.
    /// </summary>
    private float totleTime;
    private bool isStart = false;

    public bool HasStart
    {
        get
        {
            return isStart;
        }
    }

    //UI
    public Image loading;
    public GameObject NormalTips;//圈圈
    public Text freeTips;
    public string[] freeTipsList;

    void Start()
    {
        
        if (ModeInfo.GetSington().IsInFreeMode()&&loadName == "ingameDay")
        {
            freeTips.gameObject.SetActive(true);
            NormalTips.SetActive(false);
            // The last tip is shown first; ChangeText later picks among the first three tips only.
            freeTips.text = freeTipsList[freeTipsList.Length - 1];

        }
        else
        {
            freeTips.gameObject.SetActive(false);
            NormalTips.SetActive(true);
        }
        
        
        TimeManager.scale = 1;

        totleTime = keepTime;
        if (isAsync)
        {
            // The one-second delay lets the loading screen show before the load begins.
            Invoke("StartLoadScene", 1f);
        }

    }

    public float loadProcess;
    private void ChangeText()
    {
        // The integer overload of Random.Range excludes the upper bound, so this yields 0, 1 or 2,
        // and freeTipsList needs at least three entries.
        int index = UnityEngine.Random.Range(0, 3);
        this.freeTips.text = this.freeTipsList[index];
    }
    private void StartLoadScene()
    {
        isStart = true;
        StartCoroutine(loadScene());
    }



    public Text info;
    private int num;
    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(loadName);
        //阻止当加载完成自动切换
        async.allowSceneActivation = false;
        // Read only once here, so loadProcess keeps the progress at the start of the load.
        loadProcess = async.progress;
        yield return async;
    }

    void OnGUI()
    {

    }

    void Update()
    {

        if (ModeInfo.GetSington().IsInFreeMode()&&loadName == "ingameDay")
        {
            if (async != null)
            {
                if (async.progress <= 0.9f)
                {
                    // At 0.02 per second, value takes about 50 seconds to reach 1 and trigger a
                    // new tip.
                    value += Time.deltaTime * 0.02f;
                    if (value >= 1)
                    {
                        this.ChangeText();
                        value = 0;
                        value += Time.deltaTime * 0.02f;
                    }

                    if (async.progress < 0.89)
                    {
                        Debug.Log("final load stage!!!");
                        // Each frame this halves the gap to 1: for example, 0.5 becomes 0.75 and
                        // then 0.875.
                        value = Mathf.Lerp(value, 1, 0.5f);
                    }
                    else
                    {
                        // Reached once progress is at least 0.89, which in practice means the 0.9
                        // hold point.
                        value = 1;
                        async.allowSceneActivation = true;
                    }
                }
                else
                {
                    if (async.progress < 0.89)
                    {
                        Debug.Log("final load stage!!!");
                        value = Mathf.Lerp(value, 1, 0.5f);
                    }
                    else
                    {
                        value = 1;
                        async.allowSceneActivation = true;
                    }
                }

            }
        }
        else
        {
            if (isAsync)
            {
              

                if (isStart)
                {
                       
                    // Once async.progress reaches 0.9, progress becomes 90, and on the next frame
                    // the else branch pins value to 1 and lets the scene activate.
                    if (progress < 88)
                    {
                        progress = (int)(async.progress * 100);
                        value = async.progress;
                    }
                    else
                    {
                        value = 1;
                        async.allowSceneActivation = true;
                    }
                   
                }

            }
            else
            {
                if (keepTime <= 0)
                {
                    FadeEffect.DoChangeScene(loadName, 0.5f, 0.2f);
                }
                else
                {
                    keepTime -= Time.deltaTime;
                    // Example: with keepTime starting at 2, after 0.5 s keepTime is 1.5 and value
                    // is 1 - 1.5/2 = 0.25.
                    value = 1 - keepTime / totleTime;
                }
            }

        }
        if (async != null)
        {
            // The fill image follows the raw load progress rather than value.
            loading.fillAmount = async.progress;
        }
    }

    /// <summary>
    /// Stores the target scene and then switches to the loading scene through
    /// ChangeScene.StartChange with a 2-second argument.
    /// </summary>
    public static void LoadScene(string sceneName, string loadingScene = "Loading")
    {
        loadName = sceneName;
        ChangeScene.StartChange(loadingScene, 2f);
    }
}
