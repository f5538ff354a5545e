using UnityEngine;

public class SetHuman : MonoBehaviour
{
    public Material[] materials;
    public MeshRenderer baseMesh;
    public GameObject[] bonusObjects;

    private int tempInt0, tempInt1;

    /// <summary>
    /// The chosen bonus object reuses the body material, so the two always match.
    /// </summary>
    private void Awake()
    {
        tempInt0 = Random.Range(0, materials.Length);
        baseMesh.material = materials[tempInt0];
        
        tempInt1 = Random.Range(0, bonusObjects.Length);
        bonusObjects[tempInt1].SetActive(true);
        bonusObjects[tempInt1].GetComponent<MeshRenderer>().material = materials[tempInt0];
    }
}
