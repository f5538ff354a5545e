using UnityEngine;

public class CameraLook : MonoBehaviour
{
    public Transform[] camerasTransform;
    public Transform player;

    void Start()
    {

    }

    /// <summary>
    /// Runs in LateUpdate so the cameras aim at the player after it has moved this frame.
    /// </summary>
    void LateUpdate()
    {
        for (int i = 0; i < camerasTransform.Length; i++)
        {
            camerasTransform[i].LookAt(player);
        }
    }
}
