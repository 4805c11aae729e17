using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the Text on this object from one number to another over time seconds.
/// </summary>
public class DoAnimatonNum : MonoBehaviour
{
    public float time = 1f;

    private Text text;
    private int from;
    private int to;
    private float passTime;
    private bool isPlaying;

    public void StartAnimation(int from, int to)
    {
        text = GetComponent<Text>();
        this.from = from;
        this.to = to;
        passTime = 0;
        isPlaying = true;
        text.text = from.ToString();
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        // Unscaled, so the count also runs on a paused result screen.
        passTime += Time.unscaledDeltaTime;
        if (passTime >= time)
        {
            isPlaying = false;
            text.text = to.ToString();
        }
        else
        {
            text.text = ((int)Mathf.Lerp(from, to, passTime / time)).ToString();
        }
    }
}
