using UnityEngine;

public class SetHuman : MonoBehaviour
{
    public Material[] materials;
    public MeshRenderer baseMesh;
    public GameObject[] bonusObjects;

    private int materialId, bonusObjectId;

    /// <summary>
    /// The chosen bonus object reuses the body material, so the two always match.
    /// </summary>
    private void Awake()
    {
        materialId = Random.Range(0, materials.Length);
        baseMesh.material = materials[materialId];
        
        bonusObjectId = Random.Range(0, bonusObjects.Length);
        bonusObjects[bonusObjectId].SetActive(true);
        bonusObjects[bonusObjectId].GetComponent<MeshRenderer>().material = materials[materialId];
    }
}
