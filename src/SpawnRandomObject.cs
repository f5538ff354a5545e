using UnityEngine;

/// <summary>
/// Spawns one random prefab as a child at this object's position when it wakes.
/// </summary>
public class SpawnRandomObject : MonoBehaviour
{

    public GameObject[] objects;
    public bool isSpawnForced = true;
    public float chanceToNotSpawn = 0.05f;

    private GameObject spawnedGO;
    private int i;

    private void Awake()
    {
        // Optional spawns are skipped with probability chanceToNotSpawn, for example 0.05 skips
        // about one in twenty.
        if (isSpawnForced == false)
        {
            if (Random.value < chanceToNotSpawn)
            {
                // The collider is disabled so an empty spot does not block the car.
                if(GetComponent<Collider>()){
                    GetComponent<Collider>().enabled = false;
                }
                return;
            }
        }
        // Throws if objects is empty, because Random.Range(0, 0) returns 0.
        spawnedGO = Instantiate(objects[Random.Range(0,objects.Length)], transform.position, transform.rotation, transform);
    }

    /// <summary>
    /// Editor preview of the prefab selected by i, falling back to a cube when it has no mesh.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (objects == null)
        {
            objects = new GameObject[0];
        }
        if (objects.Length > 0)
        {
            if (objects[i].GetComponentInChildren<MeshFilter>())
            {
                Gizmos.DrawMesh(objects[i].GetComponentInChildren<MeshFilter>().sharedMesh, transform.position, transform.rotation);
            }
            else if (objects[i].GetComponentInChildren<SkinnedMeshRenderer>())
            {
                Gizmos.DrawMesh(objects[i].GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh, transform.position, transform.rotation);
            }
            else
            {
                Gizmos.DrawCube(transform.position + Vector3.up, Vector3.one + Vector3.up);
            }
        }
    }

    /// <summary>
    /// Cycles the preview index and wraps back to zero past the last entry.
    /// </summary>
    [ContextMenu("SwitchObject")]
    public void SwitchObject()
    {
        i++;
        if (i >= objects.Length)
        {
            i = 0;
        }
    }
}
