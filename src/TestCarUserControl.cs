using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Feeds the public fields to CarController each physics step, so they can be set from the
/// inspector.
/// </summary>
public class TestCarUserControl : MonoBehaviour
{
    private CarController m_Car; // the car controller we want to use

    public float currentSpeed, v, h, b, handbrake;

    private void Awake()
    {
        // get the car controller
        m_Car = GetComponent<CarController>();
    }

    private void FixedUpdate()
    {
        currentSpeed = m_Car.CurrentSpeed;
        m_Car.Move(h, v, b, handbrake);
    }
}
