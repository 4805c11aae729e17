/*
 * Builds the same kind of 130-unit tile road as the coroutine version, but all in one frame during
 * Awake and without walls or waits. It runs four passes, and each pass refills resourceMapList
 * from springMapList and places springMapList.Count tiles without repeats within the pass. It then
 * adds the start and end tiles. Each tile's cell is the previous cell plus the last tile's
 * outMapVec, and ClearRoad resets the counters and lists and destroys the spawned children.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewRoadCreater2 : MonoBehaviour
{
    //天气材质
    public List<Material> nowMaterials;
    public List<Material> springMaterials;
    public List<Material> summerMaterials;
    public List<Material> autumnMaterials;
    public List<Material> winnerMaterials;

    /// <summary>
    /// 关卡资源
    /// </summary>
    public List<Map> springMapList;

    /// <summary>
    /// Holds the pool for the current pass; GetMapResource refills it.
    /// </summary>
    public List<Map> resourceMapList;
    /// <summary>
    /// Holds the placed tiles in road order: start, road tiles, end.
    /// </summary>
    public List<Map> loadMapList;

    public Map Start;
    public Map End;


    /// <summary>
    /// Grid cells of the road tiles only.
    /// </summary>
    public List<Vector2> mapIndex = new List<Vector2>();





    /// <summary>
    /// Grid cell of the last placed tile; world x and z are the cell multiplied by 130.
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
                resourceMapList.Add(springMapList[i]);
            }
        }

        if (index == 2)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(springMapList[i]);
            }
        }

        if (index == 3)
        {
            resourceMapList.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                resourceMapList.Add(springMapList[i]);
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
        // Runs entirely within the calling frame, so a long tile list can make that frame take
        // noticeably longer.
        for (int j = 0; j < 4; j++)
        {
            GetMapResource(j);
            // Clearing per pass means each prefab can appear up to four times, at most once per
            // pass.
            usedMapIndex.Clear();
            for (int i = 0; i < springMapList.Count; i++)
            {
                Creatone();
            }
        }


        // The start tile is created after the road tiles but inserted at index 0, so the road tile
        // placed last is still loadMapList's final entry when CreatEnd reads it.
        CreatStart();
        CreatEnd();
    }
    /// <summary>
    /// 起点
    /// </summary>
    public void CreatStart()
    {
        Map map = Instantiate(Start, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        loadMapList.Insert(0, map);

        startParkingLot = map.GetComponentInChildren<ParkingLotControl>();
        map.transform.parent = this.transform;
    }
    /// <summary>
    /// 终点
    /// </summary>
    public void CreatEnd()
    {
        // The end tile goes one step past the last road tile, along its exit.
        nowVec = nowVec + loadMapList[loadMapList.Count - 1].outMapVec;

        Map map = Instantiate(End, new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));

        // Rotation follows the exit direction: (1,0) gives 270°, (-1,0) gives 90°, (0,1) gives
        // 180° and (0,-1) gives 0°.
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
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }
    public List<int> usedMapIndex = new List<int>();
    public ParkingLotControl startParkingLot;
    public ParkingLotControl finalParkingLot;
    private void Creatone(int sceneIndex = 0)
    {

        int index;
        do
        {
            // Loops until it draws an index not yet used in this pass, so the pool must still hold
            // an unused entry.
            index = UnityEngine.Random.Range(0, resourceMapList.Count);
        }
        while (usedMapIndex.Contains(index));

        Vector2 vec;
        if (nowIndex == 0)
        {
            // The first tile steps north from the origin to cell (0,1), which is world position
            // (0, 0, 130), where CreatStart later puts the start tile.
            vec = new Vector2(0, 1);
        }
        else
        {
            vec = loadMapList[loadMapList.Count - 1].outMapVec;
        }
        nowVec = nowVec + vec;

        Map map = Instantiate(resourceMapList[index], new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0));

        // Copying the prefab's name removes the "(Clone)" suffix that Instantiate adds.
        map.gameObject.name = resourceMapList[index].gameObject.name;
        map.ChooseRotateRandom(vec);
        map.transform.parent = this.transform;

        loadMapList.Add(map);
        usedMapIndex.Add(index);
        mapIndex.Add(nowVec);
        nowIndex++;

    }
}
