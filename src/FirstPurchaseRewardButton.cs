/*
 * Shows this button only when the player has played at least requireLevelCount levels and has
 * never made a purchase; otherwise it hides the button. The check runs half a second after Start.
 * CheckAllButtonState can run it again on every instance. The first time any button becomes
 * visible, firstShowAction fires once, and a PlayerPrefs flag records that it fired.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VascoGames.Rateme;

public class FirstPurchaseRewardButton : MonoBehaviour
{
    public int requireLevelCount = 3;

    public UnityEvent firstShowAction = new UnityEvent();

    void Start()
    {
        DOVirtual.DelayedCall(0.5f, () =>
        {
            CheckButtonState();
        });
    }

    // Update is called once per frame
    void Update()
    {
    }

    [ContextMenu("CheckButtonState")]
    public bool CheckButtonState()
    {
        bool stateEnabled = false;

        // 当前关卡数不能小于设置的数字
        if (RatemeLevelHandler.PlayedLevelCount() < requireLevelCount) stateEnabled = false;
        else stateEnabled = true;

        // 已经购买过商店，则永久不显示
        if (stateEnabled)
            if (TrimcoSDK.Instance().TotalPurchaseCount() != 0) stateEnabled = false;

        Debug.Log(this.GetType().ToString() + " --> Check State : " + stateEnabled);


        this.gameObject.SetActive(stateEnabled);
        if(stateEnabled)
            CheckFirstShowAction();
        return stateEnabled;
    }


    public void CheckFirstShowAction()
    {
        // The "FirstPurchaseReward" key is one key for the whole device, so the action fires once
        // across all buttons, not once per button.
        if (PlayerPrefs.GetInt("FirstPurchaseReward", 0) == 0)
        {
            if(firstShowAction != null)
            {
                firstShowAction.Invoke();
            }
            PlayerPrefs.SetInt("FirstPurchaseReward", 1);
        }
    }

    public static void CheckAllButtonState()
    {
        // FindObjectsOfType returns only active objects, so a button that has hidden itself is not
        // checked again by this call.
        FirstPurchaseRewardButton[] getButton = FindObjectsOfType<FirstPurchaseRewardButton>();
        for (int i = 0; i < getButton.Length; i++)
        {
            getButton[i].CheckButtonState();
        }
    }
}
