/*
 * Trigger waypoint on a thief's path: any collider tagged Thief that enters it advances that
 * thief's normalRobberMove waypoint index by one.
 */
using UnityEngine;

/// <summary>
/// 小偷路径
/// </summary>
public class ThiefRoadPoint : MonoBehaviour
{
    /// <summary>
    /// 序号
    /// </summary>
    public int index;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Thief")
        {


            other.gameObject.GetComponent<normalRobberMove>().RoadPointsIndex++;
        }

    }
}
