// Stand-in for the vehicle kit's user control (UnityStandardAssets.Vehicles.Car, modified): the
// game writes v and h, and each fixed step they drive the car.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarUserControl : MonoBehaviour
    {
        public float v;
        public float h;
        CarController m_Car;

        void Awake()
        {
            m_Car = GetComponent<CarController>();
        }

        void FixedUpdate()
        {
            m_Car.Move(h, v, v, 0f);
        }
    }
}
