using UnityEngine;

/// <summary>
/// Awake picks a random mesh, and SetMeshById can later override it.
/// </summary>
public class RandomMesh : MonoBehaviour
{
    public MeshFilter meshFilter;
    public Mesh[] meshs;

    private void Awake()
    {
        meshFilter.sharedMesh = meshs[Random.Range(0, meshs.Length)];
    }

    public void SetMeshById(int id)
    {
        meshFilter.sharedMesh = meshs[id];
    }
}
