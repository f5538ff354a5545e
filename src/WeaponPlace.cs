using UnityEngine;

/// <summary>
/// Marker component.
/// </summary>
public class WeaponPlace : MonoBehaviour {
    
}
