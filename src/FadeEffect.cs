using UnityEngine;
using DG.Tweening;

/// <summary>
/// Kept fader that changes scenes one at a time.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    private static FadeEffect sington;

    // True from the start of a change until its fade-in is over.
    public bool isChanging;

    public static FadeEffect GetSington()
    {
        if (sington == null)
        {
            GameObject go = new GameObject();
            go.name = "FadeEffectSington";
            DontDestroyOnLoad(go);
            sington = go.AddComponent<FadeEffect>();
        }
        return sington;
    }

    /// <summary>
    /// Loads scene after fadeOut seconds; the change is over fadeIn seconds later. Calls made while
    /// a change is under way are ignored. Both waits ignore the time scale.
    /// </summary>
    public static void DoChangeScene(string scene, float fadeOut, float fadeIn)
    {
        FadeEffect fade = GetSington();
        if (fade.isChanging)
        {
            return;
        }
        fade.isChanging = true;
        DOVirtual.DelayedCall(fadeOut, () =>
        {
            Application.LoadLevel(scene);
            DOVirtual.DelayedCall(fadeIn, () => { fade.isChanging = false; }, true);
        }, true);
    }
}
