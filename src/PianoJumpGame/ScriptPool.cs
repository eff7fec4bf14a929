/*
 * Keeps a first-in, first-out list of inactive ledge objects under a holder object. SetupPool, run
 * from OnEnable, moves this object's first child into the list, then adds the configured number of
 * instances of each prefab, tinted with the first theme colour. Spawn hands out the front object
 * at a position. Kill puts an object back at the end, hides it, and immediately asks LedgeSpawner
 * for a replacement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PianoJumpGame
{
    public class ScriptPool : MonoBehaviour
    {
        public static ScriptPool instance;

        public List<PooledObjects> pool = new List<PooledObjects>();
        private List<GameObject> universalPool = new List<GameObject>();

        private GameObject poolHolder;
        private GameObject objToActivate;

        private void Awake()
        {
            instance = this;
        }

        private void OnEnable()
        {
            SetupPool();
        }

        private void SetupPool()
        {
            poolHolder = new GameObject();
            poolHolder.name = "Pool Holder";

            GameObject firstLedge = transform.GetChild(0).gameObject;
            // The ledge already in the scene goes to the front of the list, so the first Spawn
            // reuses it.
            firstLedge.transform.SetParent(poolHolder.transform);
            universalPool.Add(firstLedge);
            firstLedge.SetActive(false);

            for (int i = 0; i < pool.Count; i++)
            {
                for (int j = 0; j < pool[i].amount; j++)
                {
                    GameObject temp = Instantiate(pool[i].gameObj);
                    temp.transform.SetParent(poolHolder.transform);
                    universalPool.Add(temp);
                    temp.GetComponent<SpriteRenderer>().color = ThemeManager.instance.themeColor[0];
                    temp.SetActive(false);
                }
            }
        }

        public GameObject Spawn(Vector3 pos)
        {
            objToActivate = universalPool[0];
            objToActivate.transform.parent = null;
            objToActivate.SetActive(true);
            objToActivate.transform.position = pos;
            universalPool.RemoveAt(0);
            return objToActivate;
        }

        public void Kill(GameObject obj)
        {
            universalPool.Add(obj);
            obj.transform.SetParent(poolHolder.transform);
            obj.SetActive(false);
            // Each ledge returned here is matched by one new ledge at the top, so the number of
            // ledges in play stays the same.
            LedgeSpawner.instance.SpawnLedge();
        }
    }

    [System.Serializable]
    public class PooledObjects
    {
        public GameObject gameObj;
        public int amount;
    }
}
