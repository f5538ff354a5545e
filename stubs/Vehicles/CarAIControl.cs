// Stand-in for the vehicle kit's AI driver (UnityStandardAssets.Vehicles.Car, modified): drives
// its car at the target, or backs toward it while IsNeedBreak.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarAIControl : MonoBehaviour
    {
        public Transform m_Target;
        public bool IsNeedBreak;
        CarController m_CarController;

        void Awake()
        {
            m_CarController = GetComponent<CarController>();
        }

        void FixedUpdate()
        {
            if (m_Target == null)
            {
                m_CarController.Move(0, 0, -1f, 1f);
                return;
            }
            Vector3 local = Quaternion.Inverse(transform.rotation) * (m_Target.position - transform.position);
            if (!IsNeedBreak)
            {
                float angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
                m_CarController.Move(Mathf.Clamp(angle / m_CarController.m_MaximumSteerAngle, -1f, 1f), 1f, 0, 0);
            }
            else
            {
                // Reversing, the rear swings toward the target.
                float angle = Mathf.Atan2(local.x, -local.z) * Mathf.Rad2Deg;
                m_CarController.Move(Mathf.Clamp(angle / m_CarController.m_MaximumSteerAngle, -1f, 1f), 0, -1f, 0);
            }
        }
    }
}
