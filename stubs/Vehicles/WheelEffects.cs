// Stand-in for the vehicle kit's wheel effects (UnityStandardAssets.Vehicles.Car): skid marks and
// sounds, none of which are drawn or played here.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class WheelEffects : MonoBehaviour
    {
    }
}
