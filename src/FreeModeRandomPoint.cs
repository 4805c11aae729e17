/*
 * Keeps a set of active task points drawn at random from a pool. Start activates totalPoints of
 * them. Each removal deactivates a point and returns it to the pool, and every few removals a
 * batch of changePointsNumber new points is drawn. Points move between points and usingPoins, so
 * none is active twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class FreeModeRandomPoint : MonoBehaviour
{
    public List<GameObject> points;
    public List<GameObject> usingPoins;
    public int num;
    [Header("一次出现的任务点")]
    public int totalPoints=10;
    [Header("每过n个任务点后生成n个任务点")]
    public int changePointsNumber = 3;
    public Transform startPoint;
	// Use this for initialization
	void Start ()
	{
	   startRandomPoint();
	}

    

    public void startRandomPoint()
    {
        for (int i = 0; i < totalPoints; i++)
        {
            // The pool must hold at least totalPoints entries; an empty list makes the index
            // lookup throw.
            int ran = Random.Range(0, points.Count);
            usingPoins.Add(points[ran]);
            points.RemoveAt(ran);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }
    public void reverseRandomPoint()
    {
        for (int i = 0; i < changePointsNumber; i++)
        {
            int ran = Random.Range(0, points.Count);
            usingPoins.Add(points[ran]);
            points.RemoveAt(ran);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }
    public void removePoint(GameObject obj)
    {
        Debug.Log("remove");
        // Checked before num increases: with changePointsNumber 3, the refill happens on the
        // fourth removal, before that point returns to the pool.
        if (num >=changePointsNumber)
        {
            reverseRandomPoint();
            num = 0;
        }
        points.Add(obj);
        usingPoins.Remove(obj);
        obj.SetActive(false);
        num++;
    }
}
