using UnityEngine;
using DG.Tweening;

/// <summary>
/// Scales its panel in and out. The statics act on every active UITween with the given tweenName.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;
    public float duration = 0.3f;

    // Set when Show or Hide is called, not when the tween ends. Each call kills this panel's running
    // tween first.
    public bool isShow;
    public bool isHide { get { return !isShow; } }

    public void Show()
    {
        isShow = true;
        DOTween.Kill(this);
        transform.DOScale(Vector3.one, duration).SetId(this);
    }

    public void Hide()
    {
        isShow = false;
        DOTween.Kill(this);
        transform.DOScale(Vector3.zero, duration).SetId(this);
    }

    // Hides at once, without a tween.
    public void SetHide()
    {
        isShow = false;
        DOTween.Kill(this);
        transform.localScale = Vector3.zero;
    }

    public static void ShowTween(string name)
    {
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.Show();
            }
        }
    }

    public static void HideTween(string name)
    {
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.Hide();
            }
        }
    }

    public static void SetTweenHide(string name)
    {
        foreach (UITween tween in FindObjectsOfType<UITween>())
        {
            if (tween.tweenName == name)
            {
                tween.SetHide();
            }
        }
    }
}
