/*
 * Editor context-menu action that turns a skinned object into a static one: it swaps the
 * SkinnedMeshRenderer for a MeshRenderer and MeshFilter that keep the same mesh and material.
 */
using UnityEngine;

public class ChangeMeshRenderer : MonoBehaviour {
    [ContextMenu("ChangeToMeshRenderer")]
    public void ChangeToMeshRenderer(){
        Mesh mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;
        Material mat = GetComponent<SkinnedMeshRenderer>().sharedMaterial;
        
        // Mesh and material are read into locals first, because once the component is destroyed
        // GetComponent has nothing left to read them from.
        DestroyImmediate(GetComponent<SkinnedMeshRenderer>());

        gameObject.AddComponent<MeshRenderer>().material = mat;
        gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
    }
}
