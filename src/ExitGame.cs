/*
 * Buttons of an exit dialog: Yes quits, No destroys the dialog, and ShowMoreGame opens more games
 * before destroying it.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{

    public bool showPublisherPage = false;
    // Use this for initialization
    void Start()
    {

    }

    public void Yes()
    {
        Application.Quit();
        Debug.Log("Application.Quit ();");
    }

    public void No()
    {
        Destroy(gameObject);
    }

    //显示了更多游戏界面
    public void ShowMoreGame()
    {
        MoreGameButton.OpenMoreGames(showPublisherPage);
        Destroy(gameObject);
    }




}
