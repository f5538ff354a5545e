using UnityEngine;

/// <summary>
/// Reacts only to the Player tag and does nothing yet.
/// </summary>
public class LoseTrigger : MonoBehaviour {
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
        }
    }
}
