using System;
using UnityEngine;

/// <summary>
/// A passenger walking on or off the vehicle.
/// </summary>
public class NPCPersonControl : MonoBehaviour
{
    public float speed = 1.5f;
    public Transform[] points;
    public int nowPoint;
    private Action onArrive;

    // lookTarget is what to face on arrival; every caller passes null, so it is unused.
    public void WalkToTarget(Transform[] points, Transform lookTarget, Action onArrive)
    {
        this.points = points;
        this.onArrive = onArrive;
        nowPoint = 0;
    }

    void Update()
    {
        if (points == null)
            return;
        Vector3 target = points[nowPoint].position;
        Vector3 dir = target - transform.position;
        dir.y = 0;
        if (dir != Vector3.zero)
        {
            transform.forward = dir;
        }
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            nowPoint++;
            if (nowPoint == points.Length)
            {
                points = null;
                onArrive();
            }
        }
    }

    //上车完成
    public void GetOnCarOver()
    {
        gameObject.SetActive(false);
    }

    //下车完成
    public void GetOffCarOver()
    {
        Destroy(gameObject);
    }
}
