/*
 * Builds a level as a chain of Map tiles on a 130-unit grid over the x/z plane. Awake, when
 * auotoCreat is set, starts a coroutine that places a start tile at the origin. For each of four
 * seasons, the coroutine loads that season's tiles into resourceMapList and spawns
 * springMapList.Count tiles chosen without repeats, waiting ten seconds between tiles, and then
 * places an end tile. Each new tile's cell is the previous cell plus the last placed tile's
 * outMapVec, so the road follows each tile's exit. RoadWall objects are placed after the 12th,
 * 24th and 36th tile. ClearRoad resets the counters and lists and destroys the spawned children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewRoadCreater : MonoBehaviour
{
    /// <summary>
    /// 关卡资源
    /// </summary>
    public List<Map> springMapList;
    /// <summary>
    /// GetMapResource reads the season lists using springMapList.Count as the bound, so each season
    /// list needs at least that many entries.
    /// </summary>
    public List<Map> summerMapList;
    public List<Map> autumnMapList;
    public List<Map> winterMapList;

    /// <summary>
    /// Pool for the current season, refilled by GetMapResource; Creatone picks indices from it.
    /// </summary>
    public List<Map> resourceMapList;
    /// <summary>
    /// Holds the placed tiles in road order: the start tile at index 0, then the road tiles, and
    /// the end tile last.
    /// </summary>
    public List<Map> loadMapList;

    public Map Start;
    public Map End;


    /// <summary>
    /// Grid cells of the road tiles, in placement order; the start and end tiles are not included.
    /// </summary>
    public List<Vector2> mapIndex = new List<Vector2>();


    public GameObject RoadWall;



    /// <summary>
    /// Grid cell of the most recently placed tile; world position is the cell multiplied by 130 on
    /// x and z.
    /// </summary>
    public Vector2 nowVec = new Vector2(0, 0);
    private int earaCount = 12;
    public bool hasCreatLevel = true;
    public bool auotoCreat = true;

    public int nowIndex = 0;
    private void Awake()
    {
        hasCreatLevel = false;
        if (auotoCreat)
        {
            CreatRoad();
        }
    }
    [ContextMenu("获取关卡数据")]
    public void GetMapResource(int index = 0)
    {

        if (index == 0)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(springMapList[i]);
            }
        }

        if (index == 1)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(summerMapList[i]);
            }
        }

        if (index == 2)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(autumnMapList[i]);
            }
        }

        if (index == 3)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(winterMapList[i]);
            }
        }

    }

   
    //记录关卡信息
    public List<string> mapsName;
    public List<Vector3> mapsPosition;
    public List<Vector3> mapsAnlge;

    [ContextMenu("随机生成关卡")]
    public void CreatRoad()
    {
        // Started by its string name, so StopCoroutine("WaitToCreat") can halt it.
        StartCoroutine("WaitToCreat");
    }


    private IEnumerator WaitToCreat()
    {
        // The start tile goes in first so it is loadMapList[0]; the first Creatone then uses the
        // fixed northward step because nowIndex is still 0.
        CreatStart();
        for (int j = 0; j < 4; j++)
        {
            GetMapResource(j);
            // Clearing per season lets the same index repeat across seasons but not within one.
            usedMapIndex.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                Creatone();
                // The build takes 40 seconds per tile in a season: with 12 tiles per season that
                // is 48 tiles and 480 seconds.
                yield return new WaitForSeconds(10);
            }
        }
        
        CreatEnd();
    }
    /// <summary>
    /// 起点
    /// </summary>
    public void CreatStart()
    {
        Map map = Instantiate(Start, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        loadMapList.Insert(0,map);
        startParkingLot = map.GetComponentInChildren<ParkingLotControl>();
        map.transform.parent = this.transform;
    }
    /// <summary>
    /// 终点
    /// </summary>
    public void CreatEnd()
    {
        // The end tile sits one step past the last road tile, along that tile's exit direction.
        nowVec = nowVec + loadMapList[loadMapList.Count - 1].outMapVec;

        Map map = Instantiate(End, new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));

        // The tile is rotated to match the exit direction: (1,0) gives 270°, (-1,0) gives 90°,
        // (0,1) gives 180° and (0,-1) gives 0°. If both components are non-zero, the later y check
        // wins.
        if (loadMapList[loadMapList.Count - 1].outMapVec.x == 1)
        {
            map.transform.localEulerAngles = new Vector3(0, 270, 0);
        }

        if (loadMapList[loadMapList.Count - 1].outMapVec.x == -1)
        {
            map.transform.localEulerAngles = new Vector3(0, 90, 0);
        }


        if (loadMapList[loadMapList.Count - 1].outMapVec.y == 1)
        {
            map.transform.localEulerAngles = new Vector3(0, 180, 0);
        }

        if (loadMapList[loadMapList.Count - 1].outMapVec.y == -1)
        {
            map.transform.localEulerAngles = new Vector3(0, 0, 0);
        }

        loadMapList.Add(map);
        finalParkingLot = map.GetComponentInChildren<ParkingLotControl>();
        map.transform.parent = this.transform;
    }

    /// <summary>
    /// 清除关卡
    /// </summary>
    [ContextMenu("清除关卡")]
    public void ClearRoad()
    {
        nowIndex = 0;
        usedMapIndex.Clear();
        resourceMapList.Clear();
        loadMapList.Clear();
        nowVec = new Vector2(0, 0);
        // Destroy takes effect at the end of the frame, so childCount stays the same for the whole
        // loop and every child is visited.
        for (int i = 0; i < this.transform.childCount;i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }
    public List<int> usedMapIndex = new List<int>();
    public ParkingLotControl startParkingLot;
    public ParkingLotControl finalParkingLot;
    public bool isFirstCreat = true;
    private void Creatone(int sceneIndex = 0)
    {
        isFirstCreat = false;

        int index;
        // Retries until it finds an unused index, so at least one unused index must remain; each
        // season makes springMapList.Count picks from resourceMapList.
        do
        {
            index = UnityEngine.Random.Range(0, resourceMapList.Count);
        }
        while (usedMapIndex.Contains(index));

        Vector2 vec;
        if (nowIndex == 0)
        {
            // The first road tile steps one cell north of the start: nowVec goes from (0,0) to
            // (0,1), which is world position (0, 0, 130).
            vec = new Vector2(0, 1);
        }
        else
        {
            vec = loadMapList[loadMapList.Count - 1].outMapVec;
        }
        nowVec = nowVec + vec;

        Map map = Instantiate(resourceMapList[index], new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));

        // Copying the prefab's name drops the "(Clone)" suffix that Instantiate adds.
        map.gameObject.name = resourceMapList[index].gameObject.name;
        // Receives the entry direction; the next tile's step is read from this tile's outMapVec
        // after this call.
        map.ChooseRotateRandom(vec);
        map.transform.parent = this.transform;

        loadMapList.Add(map);
        usedMapIndex.Add(index);
        mapIndex.Add(nowVec);
        nowIndex++;
        // These counts fall on season boundaries only when springMapList has 12 entries.
        if (nowIndex == 12 || nowIndex == 24 || nowIndex == 36)
        {
            // The wall shares the new tile's cell and uses the same exit-to-rotation mapping as
            // the end tile.
            GameObject roadWall = Instantiate(RoadWall, new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));
            if (loadMapList[loadMapList.Count - 1].outMapVec.x == 1)
            {
                roadWall.transform.localEulerAngles = new Vector3(0, 270, 0);
            }

            if (loadMapList[loadMapList.Count - 1].outMapVec.x == -1)
            {
                roadWall.transform.localEulerAngles = new Vector3(0, 90, 0);
            }


            if (loadMapList[loadMapList.Count - 1].outMapVec.y == 1)
            {
                roadWall.transform.localEulerAngles = new Vector3(0, 180, 0);
            }

            if (loadMapList[loadMapList.Count - 1].outMapVec.y == -1)
            {
                roadWall.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
    }
}
