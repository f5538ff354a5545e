using UnityEngine;

/// <summary>
/// Marker for where damage particles are placed.
/// </summary>
public class DamageParticlePlace : MonoBehaviour {
    
}
