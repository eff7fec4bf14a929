using UnityEngine;

/// <summary>
/// Lays out ScriptPool's tile blocks one above the other.
/// </summary>
public class TilesSpawner : MonoBehaviour
{
    public static TilesSpawner instance;

    /// <summary>
    /// ScriptPool.Kill recycles its first batch after 401 tiles played, and a block holds at least
    /// four, so this many blocks keep tiles ahead until then.
    /// </summary>
    private int firstBlocks = 110;

    private void Awake()
    {
        instance = this;
    }

    public void GameSetup()
    {
        ScriptPool.instance.SetupPool();
        for (int i = 0; i < firstBlocks; i++)
        {
            SpawnTile();
        }
    }

    public void SpawnTile()
    {
        ScriptPool.instance.Spawn();
        ScriptPool.instance.IncreaseDistance();
    }
}
