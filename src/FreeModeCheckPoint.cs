/*
 * Runs the free-mode bus stops, with at most one checkpoint spawned at a time. Each checkpoint
 * sits at a stop taken from either the boarding (on) list or the alighting (off) list. The stop
 * type depends on nowNum, which FreeModeOn and FreeModeOff change: an empty bus gets a boarding
 * stop, a full bus (maxNum) gets an alighting stop, and otherwise a coin flip decides. When a stop
 * finishes, it posts "FreeModeTriggerCheckPoint"; the handler then records that stop as recently
 * used, destroys the checkpoint and spawns the next one.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public class FreeModeCheckPoint : MonoBehaviour
{
    /// <summary>
    /// Bus capacity: when nowNum equals this value, only alighting stops are chosen.
    /// </summary>
    public int maxNum;
    public Transform player;
   
    //游戏到目前为止已经生成过多少个节点 
    public int triggerInCount;
    public GameObject onPointPrefab;
    public GameObject offPointPrefab;
    //节点生成坐标集合
    public Transform onPointPositionParent, offPointPositionParent;
    public GameObject currentCheckPoint;
    public Transform currentNearstPoint;
    public List<Transform> onPointList = new List<Transform>(),offPointList=new List<Transform>();
    public int nowNum = 5;
    public bool isOnPoint;
    /// <summary>
    /// Size of the recently-used window; Start raises any value below 1 to 1.
    /// </summary>
    public int checkConflictCount = 2;
    public List<Transform> conflictPointPosition = new List<Transform>();

   /// <summary>
   /// Assigned in Start; FreeModeOn and FreeModeOff reach nowNum through it.
   /// </summary>
   public static FreeModeCheckPoint single=null;
   
    void Start()
    {
        single = this;
        if(checkConflictCount<1)
            checkConflictCount = 1;
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // onPointList and offPointList must already be filled at this point, for example by
        // GetAllPointPosition from the context menu.
        SearchNearstPoint();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreeModeTriggerCheckPoint");
	}
	
	
	void Update ()
    {
	}

    /// <summary>
    /// Rebuilds each stop list from the children of its parent transform; a null parent leaves its
    /// list as it was.
    /// </summary>
    [ContextMenu("GetAllPointPosition")]
    public void GetAllPointPosition()
    {
        if (onPointPositionParent != null)
        {
            onPointList.Clear();
            for (int i = 0; i < onPointPositionParent.childCount; i++)
            {
                onPointList.Add(onPointPositionParent.GetChild(i));
            }
        }
        if (offPointPositionParent != null)
        {
            offPointList.Clear();
            for (int i = 0; i < offPointPositionParent.childCount; i++)
            {
                offPointList.Add(offPointPositionParent.GetChild(i));
            }
        }
    }
    public void FreeModeTriggerCheckPoint(NotificationCenter.Notification note)
    {
       // AddToConflict runs first, so it records the stop even when currentCheckPoint is null. The
       // next stop spawns only if the stop was new to the window and a checkpoint was present.
       if (AddToConflict(currentNearstPoint)&& currentCheckPoint != null)
        {
            triggerInCount++;
            // Clearing the field is required, because CreateNearstCheckPoint spawns only while
            // currentCheckPoint is null.
            Destroy(currentCheckPoint);
            currentCheckPoint = null;
            SearchNearstPoint();
        }
    }

    void SearchNearstPoint()
    {
        if (player != null)
        {
            currentNearstPoint = SearchNearstPoint(player.position);
            CreateNearstCheckPoint(currentNearstPoint);
        }
        else
        {
            // With no player, no stop is chosen and nothing spawns.
            currentNearstPoint = null;
        }
        
    }

    /// <summary>
    /// Searchs for nearst point position.
    /// </summary>
    /// <returns>The nearst point.</returns>
    /// <param name="position">Position.</param>
    public Transform SearchNearstPoint(Vector3 position)
    {
       bool isOnAndOffPoint = false;
       List<Transform> pointList = new List<Transform>(); 
        // The full-bus test runs before the empty-bus test, so if maxNum were 0 both would match
        // and the on list would win.
        if (nowNum ==maxNum)
        {
            isOnAndOffPoint = true;
            isOnPoint = false;
            pointList = offPointList;
        }
        if (nowNum == 0)
        {
            isOnAndOffPoint = true;
            isOnPoint = true;
            pointList = onPointList;
        }
        if (!isOnAndOffPoint)
        {
            // Random.Range(0, 2) on ints returns 0 or 1, giving an even choice.
            if (Random.Range(0, 2) == 0)
            {
                pointList = offPointList;
                isOnPoint = false;
            }
            else
            {
                pointList = onPointList;
                isOnPoint = true;
            }
        } 
        // The isOnPoint value set above decides which prefab CreateNearstCheckPoint spawns.
        return SearchNearstPoint(ref position, pointList);
    }

    /// <summary>
    /// Searchs for nearst point.
    /// </summary>
    /// <returns>The nearst point.</returns>
    /// <param name="position">Position.</param>
    /// <param name="positionList">Position list.</param>
    public Transform SearchNearstPoint(ref Vector3 position, List<Transform> positionList)
    {
        // An empty list yields index -1, and the List indexer then throws
        // ArgumentOutOfRangeException.
        return positionList[SearchNearstPoint(position, positionList)];
    }

    /// <summary>
    /// Searchs for nearst point.
    /// </summary>
    /// <returns>The nearst point.</returns>
    /// <param name="position">Vector3 local position.</param>
    /// <param name="positionList">点集</param>
    public int SearchNearstPoint(Vector3 position, List<Transform> positionList)
    {
        // Despite the name, this picks a random index and not the nearest one. It tries up to
        // Count times to hit a stop not recently used. If every try fails it takes the first stop
        // not recently used, and with an empty list it returns -1.
        int nearstPointIndex = -1;


       
        for (int i = 0; i < positionList.Count; i++)
        {
            nearstPointIndex = Random.Range(0, positionList.Count);
            // With 4 stops of which 2 are recent, each try finds a free stop with chance 1/2, so
            // all 4 tries fail with chance 1/16 and the fallback below is used.
            if (!conflictPointPosition.Contains(positionList[nearstPointIndex]))
            {
                break;
            }
        }
        int freeIndex = positionList.FindIndex(p => !conflictPointPosition.Contains(p));
        // If every stop is recent, freeIndex is -1 and the last random pick is kept;
        // CreateNearstCheckPoint then declines to spawn at it.
        if (freeIndex >= 0 && conflictPointPosition.Contains(positionList[nearstPointIndex]))
            nearstPointIndex = freeIndex;

        return nearstPointIndex;
    }

    public void CreateNearstCheckPoint(Transform point)
    {
        // A recently used stop spawns nothing; that is picked only when every stop of its kind is.
        if (point == null || conflictPointPosition.Contains(point) )
            return;
        if (currentCheckPoint == null)
        {
            if (isOnPoint)
            {
                currentCheckPoint = Instantiate(onPointPrefab, point.position, point.rotation);
                // Boarding count runs from 1 to the number of free seats: nowNum 5 with maxNum 8
                // gives 1–3, because the int upper bound is exclusive.
                currentCheckPoint.GetComponent<FreeModeOn>().onNum = Random.Range(1, maxNum - nowNum + 1);
            }
            else
            {
                currentCheckPoint = Instantiate(offPointPrefab, point.position, point.rotation);
                // Alighting count runs from 1 to nowNum-1, so nowNum 5 gives 1–4. With nowNum 1,
                // Random.Range(1, 1) returns 1.
                currentCheckPoint.GetComponent<FreeModeOff>().offNum = Random.Range(1, nowNum);
                Debug.Log("create off point");
            }
            // The checkpoint becomes a child of this manager's transform.
            currentCheckPoint.transform.parent =transform;
            
        }
    }

    public bool AddToConflict(Transform point)
    {
        bool result = false;
        if (!conflictPointPosition.Contains(point))
        {
            conflictPointPosition.Add(point);
            result = true;
        }
        // Drops the oldest entry once the window grows past checkConflictCount: with 2, adding a
        // third stop removes the first. The window never shrinks below one entry.
        if (result && conflictPointPosition.Count > checkConflictCount && conflictPointPosition.Count > 1)
        {
            conflictPointPosition.RemoveAt(0);
        }
            
        return result;
    }
}
