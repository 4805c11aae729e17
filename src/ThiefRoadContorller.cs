/*
 * Keeps the last instance to wake in _instance; StopallRobbers clears isReadyToWalk on each
 * normalRobberMove that FindObjectsOfType returns.
 */
using UnityEngine;

public class ThiefRoadContorller : MonoBehaviour
{
    public static ThiefRoadContorller _instance;

    void Awake()
    {
        _instance = this;
    }

    //所有小偷停止
    public void StopallRobbers()
    {
        normalRobberMove[] robbers = FindObjectsOfType<normalRobberMove>();
        for (int i = 0; i < robbers.Length; i++)
        {
            robbers[i].isReadyToWalk = false;
        }
    }
}
