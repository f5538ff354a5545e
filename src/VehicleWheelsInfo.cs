using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Wheel data that PlayerCarControl copies into CarController.
/// </summary>
public class VehicleWheelsInfo : MonoBehaviour {
	public WheelCollider[] wheels;
	public GameObject[] wheelsModels;
    public WheelEffects[] wheelsEffects;
}
