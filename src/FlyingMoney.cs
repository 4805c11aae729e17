/*
 * Animates a copy of a money label. The copy rises by moveUpDistance, flies to the FinalPosition
 * object if one exists, then fades out and is destroyed. Each phase (PlayAnim, Anim2, Anim3)
 * starts the next from a tween completion callback. The phases share _targetObj, which is set back
 * from a captured copy before each next phase. Every tween uses SetUpdate(true), so it ignores
 * Time.timeScale.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FlyingMoney : MonoBehaviour
{
    public Transform targetText;
    Transform _targetObj;

    public float animTime = 2;
    public float moveUpDistance = 20;
    /// <summary>
    /// Splits animTime across the phases: with animTime 2, the rise takes 0.8 s, the fade 0.2 s
    /// (disappearTimepesent 0.1), and the flight the remaining 1.0 s.
    /// </summary>
    public float moveUpTimePecent = 0.4f;
    float disappearTimepesent = 0.1f;

    public Ease loopType = Ease.OutExpo;

    // Use this for initialization
    void Start()
    {
    }

    [ContextMenu("PlayAnim")]
    public void PlayAnim()
    {
        if (targetText)
        {
            // The template is never animated; only the clone is moved and destroyed, so PlayAnim
            // can run again and again.
            _targetObj = Instantiate(targetText, targetText.position, targetText.rotation);
            _targetObj.gameObject.SetActive(true);
            _targetObj.parent = targetText.parent;
            _targetObj.localScale = Vector3.one;
            // Each step hands its own copy on, so a second PlayAnim does not take over the first.
            Transform copy = _targetObj;
            _targetObj.DOMoveY(_targetObj.position.y + moveUpDistance, animTime * moveUpTimePecent)
                .SetUpdate(true)
                .OnComplete(() => { _targetObj = copy; Anim2(); });
        }
    }

    public void Anim2()
    {
        Transform finalPosition;
        float leftValue = animTime * (1 - moveUpTimePecent - disappearTimepesent);
        if (FindObjectOfType<FinalPosition>() != null)
        {
            finalPosition = FindObjectOfType<FinalPosition>().transform;
            // Reparenting under the destination keeps the copy there through the flight and the
            // fade.
            _targetObj.SetParent(finalPosition);
            Transform copy = _targetObj;

            _targetObj.DOMove(finalPosition.position, leftValue)
                .SetEase(loopType)
                .SetUpdate(true)
                .OnComplete(() => { _targetObj = copy; Anim3(); });
        }
        else
        { 
            // Without a FinalPosition, the copy fades where it finished rising.
            Anim3();
        }
    }

    public void Anim3()
    {
        // Captured so the destroy callback removes this copy even if a later PlayAnim has since
        // overwritten _targetObj.
        Transform copy = _targetObj;
        if (_targetObj.GetComponent<CanvasGroup>())
        {
            _targetObj.GetComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent)
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    Destroy(copy.gameObject);
                });
        }
        else
        {
            // A copy without a CanvasGroup gets one added, so DOFade can fade the whole hierarchy.
            _targetObj.gameObject.AddComponent<CanvasGroup>().DOFade(0, animTime * disappearTimepesent)
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    Destroy(copy.gameObject);
                });
        }
    }
}
