/*
 * Builds a ladder of ledges one unit apart, each placed at random in the left or right column,
 * using objects from the pool. Start places as many ledges as the first pool entry's amount, and
 * every recycled ledge calls SpawnLedge again, so the ladder keeps growing upward.
 */
using System.Collections.Generic;
using UnityEngine;

public class LedgeSpawner : MonoBehaviour
{
    public static LedgeSpawner instance;
    public List<GameObject> spawnedLedges;
    public GameObject ledgePrefab;
    public List<int> ledgePos;
    public float lastYPos;

    private int[] sides = { 0, 1 };

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        SetupLedges();
    }

    void SetupLedges()
    {
        for (int i = 0; i < PianoJumpGame.ScriptPool.instance.pool[0].amount; i++)
        {
            SpawnLedge();
        }
    }

    public void SpawnLedge()
    {
        int side = sides[Random.Range(0, sides.Length)];
        // The ledge at height 0 is always on the left and is not recorded, so ledgePos[0] is the
        // side of the first ledge the ball jumps to.
        if (lastYPos == 0)
        {
            side = 0;
        }
        else
        {
            ledgePos.Add(side);
        }

        float xPos = 0f;
        if (side == 0)
        {
            xPos = -1.1f;
        }
        else
        {
            xPos = 1.1f;
        }
        spawnedLedges.Add(PianoJumpGame.ScriptPool.instance.Spawn(new Vector2(
            xPos, lastYPos)));

        lastYPos++;
    }
}
