/*
 * Pools tile objects. SetupThisScript resets state and must run before Spawn, and SetupPool
 * instantiates the configured prefabs inactive under tilesParent. Spawn moves a random free tile
 * into tempPool, the in-play list, numbers its black tiles and places it at lastYPos, which only
 * IncreaseDistance moves. Kill is called once per event but recycles tiles only in batches, and
 * each recycled tile prompts TS to spawn another.
 */
using PianoJumpGame;
using System.Collections.Generic;
using UnityEngine;



[System.Serializable]
public class PooledObjects
{
    public GameObject gameObj;
    public int amount;
}

/// <summary>
/// Tile pool. Spawn picks a random free tile and stacks it at lastYPos inside tilesParent, and
/// ActuallyKill returns the oldest tiles.
/// </summary>
public class ScriptPool : MonoBehaviour
{
    public static ScriptPool instance;

    public List<PooledObjects> pool;
    public List<GameObject> universalPool;
    public List<GameObject> blackPool;

    private GameObject poolHolder;
    public Transform tilesParent;
    public TilesSpawner TS;
    List<GameObject> tempPool;

    /// <summary>
    /// SetupThisScript overwrites this with 11.13, the step that IncreaseDistance then adds to
    /// lastYPos.
    /// </summary>
    float tileDistance = 9.951f;
    public float firstBlackXPos;

    float lastYPos = 0.06f;

    public int nextNumber;

    bool isFirst = true;
    GameObject objToActivate;
    int spawnCounter;
    int blackCounter;
    int lastBigTileSize;

    int killCount = 0;
    int killCountLimit = 400;
    int recycleBatchSize = 10;

    public void SetupThisScript()
    {
        tempPool = new List<GameObject>();
        blackPool = new List<GameObject>();

        isFirst = true;
        tileDistance = 11.13f;
        lastYPos = 0.06f;
        blackCounter = 0;
        instance = this;
    }

    public void SetupPool()
    {
        blackCounter = 0;
        poolHolder = new GameObject();
        poolHolder.name = "Pool Holder";
        for (int i = 0; i < pool.Count; i++)
        {
            for (int j = 0; j < pool[i].amount; j++)
            {
                GameObject temp = Instantiate(pool[i].gameObj);
                temp.transform.SetParent(poolHolder.transform);
                universalPool.Add(temp);
                temp.transform.parent = tilesParent;
                temp.SetActive(false);
            }
        }
    }

    public void Spawn()
    {
        // Any free tile is equally likely to be picked; with an empty free list, Random.Range
        // returns 0 and the indexing throws.
        int randomIndexNumber = Random.Range(0, universalPool.Count);
        objToActivate = universalPool[randomIndexNumber];
        objToActivate.transform.parent = tilesParent;
        objToActivate.SetActive(true);
        tempPool.Add(objToActivate);
        universalPool.RemoveAt(randomIndexNumber);
        SetNextNumber(objToActivate);
        objToActivate.transform.localPosition = new Vector2(0, lastYPos);


    }

    void SetNextNumber(GameObject tempObject)
    {
        // Walks two levels down and expects a TileScript on each grandchild. Black tiles get
        // consecutive numbers that continue across spawns, so with nextNumber at 5 and three black
        // tiles they get 6, 7 and 8, and every other tile gets 0.
        for (int i = 0; i < tempObject.transform.childCount; i++)
        {
            for (int j = 0; j < tempObject.transform.GetChild(i).childCount; j++)
            {
                if (tempObject.transform.GetChild(i).GetChild(j).GetComponent<TileScript>().isBlack)
                {
                    nextNumber += 1;
                    tempObject.transform.GetChild(i).GetChild(j).GetComponent<TileScript>().nextScoreNumber = nextNumber;
                }
                else
                {
                    tempObject.transform.GetChild(i).GetChild(j).GetComponent<TileScript>().nextScoreNumber = 0;
                }
            }
        }
    }

    [ContextMenu("OOOO")]
    public void ReloadFromContextMenu()
    {
        GameManager.instance.ReloadButton();
    }

    public void IncreaseDistance()
    {
        spawnCounter = 0;
        lastYPos += tileDistance;
    }

    public void Kill()
    {
        // With the starting values, the first batch runs on the 402nd call, because the count must
        // exceed 400, and recycles 10 tiles. After that, the limit of 7 and batch of 2 recycle two
        // tiles on every 9th call.
        if (killCount > killCountLimit)
        {
            ActuallyKill();
            killCount = 0;
        }
        else
        {
            killCount++;
        }
    }

    void ActuallyKill()
    {
        // Takes the oldest tiles in spawn order, so tempPool must hold at least recycleBatchSize
        // tiles.
        for (int i = 0; i < recycleBatchSize; i++)
        {
            universalPool.Add(tempPool[0]);
            tempPool[0].SetActive(false);
            tempPool.RemoveAt(0);
            TS.SpawnTile();
        }
        recycleBatchSize = 2;
        killCountLimit = 7;
    }
}
