// Stand-in for the vehicle kit's car controller (UnityStandardAssets.Vehicles.Car, modified):
// plain car motion on the rigidbody, with the fields the game sets.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        const float MetresPerSecondToMph = 2.23693629f;
        const float FullTorque = 8000f;
        const float BrakeTorque = 16000f;
        const float ReverseTorque = 4000f;

        public WheelCollider[] m_WheelColliders = new WheelCollider[0];
        public GameObject[] m_WheelMeshes = new GameObject[0];
        public WheelEffects[] m_WheelEffects = new WheelEffects[0];
        public float m_MaximumSteerAngle = 25f;
        public float m_SteerHelper = 0.644f;
        public float m_TractionControl = 1f;
        public float m_Downforce = 100f;
        public float m_Topspeed = 60f;

        public float CurrentSpeed
        {
            get { return GetComponent<Rigidbody>().velocity.magnitude * MetresPerSecondToMph; }
        }

        /// <summary>
        /// Sets the controller up again for its current wheels.
        /// </summary>
        public void StartChanges()
        {
            for (int i = 0; i < m_WheelColliders.Length; i++)
            {
                m_WheelColliders[i].motorTorque = 0;
                m_WheelColliders[i].brakeTorque = 0;
                m_WheelColliders[i].steerAngle = 0;
            }
        }

        /// <summary>
        /// Steering -1..1, accel 0..1, footbrake -1..0 (brakes, then reverses), handbrake 0..1.
        /// Nothing moves while the rigidbody is kinematic.
        /// </summary>
        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            steering = Mathf.Clamp(steering, -1f, 1f);
            accel = Mathf.Clamp(accel, 0f, 1f);
            footbrake = -Mathf.Clamp(footbrake, -1f, 0f);
            handbrake = Mathf.Clamp(handbrake, 0f, 1f);
            float steerAngle = steering * m_MaximumSteerAngle;
            for (int i = 0; i < m_WheelColliders.Length; i++)
            {
                if (i < 2) m_WheelColliders[i].steerAngle = steerAngle;
                m_WheelColliders[i].motorTorque = accel * FullTorque / m_WheelColliders.Length;
                m_WheelColliders[i].brakeTorque = handbrake * BrakeTorque;
            }

            Rigidbody body = GetComponent<Rigidbody>();
            if (body == null || body.isKinematic) return;
            float dt = Time.deltaTime;
            float forwardSpeed = Vector3.Dot(body.velocity, transform.forward);

            // Turns by the steer angle, fully from 10 m/s, the other way when reversing.
            transform.Rotate(new Vector3(0, steerAngle * 3f * Mathf.Clamp(forwardSpeed / 10f, -1f, 1f) * dt, 0));
            Vector3 forward = transform.forward;
            Vector3 side = body.velocity - forward * forwardSpeed;

            // Downforce presses the tyres down, so sideways sliding dies faster; the steer helper
            // turns the rest of the motion the way the car points.
            side *= Mathf.Clamp01(1f - dt * m_Downforce * 0.05f);
            side *= 1f - m_SteerHelper;

            // Traction control cuts the torque while the car slides.
            float slip = Mathf.Clamp01(side.magnitude / Mathf.Max(1f, Mathf.Abs(forwardSpeed)));
            forwardSpeed += accel * FullTorque / body.mass * (1f - m_TractionControl * slip) * dt;
            if (footbrake > 0 && forwardSpeed > 0.5f)
            {
                forwardSpeed = Mathf.Max(0, forwardSpeed - footbrake * BrakeTorque / body.mass * dt);
            }
            else if (footbrake > 0)
            {
                forwardSpeed -= footbrake * ReverseTorque / body.mass * dt;
            }
            forwardSpeed *= 1f - handbrake * Mathf.Min(1f, 3f * dt);

            body.velocity = forward * forwardSpeed + side;
            if (CurrentSpeed > m_Topspeed)
            {
                body.velocity = body.velocity.normalized * (m_Topspeed / MetresPerSecondToMph);
            }
        }
    }
}
