using UnityEngine;

public class RandomMaterial : MonoBehaviour
{
    public bool isNeedFindSkinnedMesh;
    public Material[] materials;
    private MeshRenderer[] meshs;
    private SkinnedMeshRenderer[] skinnedMeshs;
    
    private void Awake()
    {
        // Every renderer gets the same random shared material, so the change affects the asset
        // rather than a copy.
        if (!isNeedFindSkinnedMesh)
        {
            meshs = GetComponentsInChildren<MeshRenderer>();
            int i = Random.Range(0, materials.Length);
            for (int j = 0; j < meshs.Length; j++)
            {
                meshs[j].sharedMaterial = materials[i];
            }
        }
        else
        {
            skinnedMeshs = GetComponentsInChildren<SkinnedMeshRenderer>();
            int i = Random.Range(0, materials.Length);
            for (int j = 0; j < skinnedMeshs.Length; j++)
            {
                skinnedMeshs[j].sharedMaterial = materials[i];
            }
        }
    }
}
