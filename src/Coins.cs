/*
 * Shows the player's money in a Text, refreshed every half second from the saved user data and
 * optionally grouped with separators. In the scene named by disableAddButtonSceneName, the
 * add-money button is disabled and its sprite is swapped.
 */
using UnityEngine;
using UnityEngine.UI;
public class Coins : MonoBehaviour
{
    public Text text;
    public Button addButton;
    public Image addButtonImage;
    public Image bg;
    public Sprite normalSprite;
    public Sprite disableAddButtonSprite;
    public bool separatedNumber = true;
    public string disableAddButtonSceneName = "Shop";
    // Use this for initialization
    void Start()
    {
        if (addButton != null && Application.loadedLevelName == disableAddButtonSceneName)
        {
            addButton.enabled = false;
            bg.sprite = disableAddButtonSprite;
            if (addButtonImage != null)
            {
                addButtonImage.enabled = false;
            }
        }
        else
        {
            if (addButton != null)
            {
                addButton.enabled = true;
            }
            if (addButtonImage != null)
            {
                addButtonImage.enabled = true;
            }
            bg.sprite = normalSprite;
        }

        // The first refresh comes after 0.01 s and later ones every 0.5 s, so a change in money
        // can take up to half a second to show.
        InvokeRepeating("FreashCoins", 0.01f, 0.5f);
    }

    [ContextMenu("FreashCoins")]
    void FreashCoins()
    {
        text.text = string.Empty + Main.Sington().GetUserData().money;
        if(separatedNumber)
        {
            text.text = ToSeparatedNumber(text.text);
        }
    }

    public void OnShop()
    {
        ChangeScene.StartChange("Shop", 2f);
    }

    /// <summary>
    /// Walks leftward from the decimal point, or from the end of the string, and inserts the
    /// separator before every group of targetSeparatedCount digits. Index 0 is skipped, so no
    /// separator is added in front. Each insert lands left of every index still to visit, so those
    /// indices stay valid. Example: "1234567" gets a comma at index 4, giving "1234,567", then at
    /// index 1, giving "1,234,567".
    /// </summary>
    public static string ToSeparatedNumber(string targetString, int targetSeparatedCount = 3,string targetSeparatedString = ",")
    {
        string returnValue = targetString;
        int count = 0;
        

        int floatIndex = targetString.LastIndexOf(".");
        if (floatIndex == -1)
        {
            floatIndex = targetString.Length;
        }


        for (int index = floatIndex - 1; index >= 0; index--)
        {
            count++;
            if (count%targetSeparatedCount == 0 && count != 0 && index !=0)
            {
                Debug.Log("temp : " + count + " Index : " + index);
                returnValue = returnValue.Insert(index, targetSeparatedString);
            }
        }
        Debug.Log("OldCount");
        return returnValue;

    }
}
