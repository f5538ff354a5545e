using UnityEngine;

/// <summary>
/// Switches between car models and caches the chosen model's particle anchor and wheels.
/// </summary>
public class SetPlayerModel : MonoBehaviour
{
    public GameObject[] models;
    public int modelId;

    [HideInInspector]
    public Transform damageParticlePlace;
    [HideInInspector]
    public VehicleWheelsInfo wheelsInfo;

    [ContextMenu("SetModel")]
    public void SetModel()
    {
        // An out-of-range id leaves the current model and the cached references unchanged.
        if (modelId < models.Length)
        {
            for (int i = 0; i < models.Length; i++)
            {
                models[i].SetActive(false);
            }
            models[modelId].SetActive(true);
            // The model needs a DamageParticlePlace child and both VehicleWheelsInfo and
            // RandomMesh components.
            damageParticlePlace = models[modelId].GetComponentInChildren<DamageParticlePlace>().transform;
            wheelsInfo = models[modelId].GetComponent<VehicleWheelsInfo>();
            
            models[modelId].GetComponent<RandomMesh>().SetMeshById(PlayerData.instance.selectedCarColorId);
        }
    }

    public void SetModel(int id)
    {
        modelId = id;
        SetModel();
    }

    [ContextMenu("SetNextModel")]
    public void SetNextModel()
    {
        AddModelId(1);
    }
    [ContextMenu("SetPrevModel")]
    public void SetPrevModel()
    {
        AddModelId(-1);
    }
    /// <summary>
    /// Wraps around in both directions.
    /// </summary>
    void AddModelId(int value)
    {
        modelId += value;
        if (modelId > models.Length - 1)
        {
            modelId = 0;
        }
        else if (modelId < 0)
        {
            modelId = models.Length - 1;
        }
        SetModel();
    }
}
