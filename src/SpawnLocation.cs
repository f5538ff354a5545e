using UnityEngine;

public class SpawnLocation : MonoBehaviour
{
    /// <summary>
    /// Editor helper that logs the child count, which includes this object's own transform.
    /// </summary>
    [ContextMenu("CalculateObjects")]
    public void CalculateObejcts()
    {
        Debug.Log(transform.GetComponentsInChildren<Transform>().Length);
    }
}
