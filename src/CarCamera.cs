using UnityEngine;

/// <summary>
/// Follows the player's car from behind and above; with no car it stays where it is.
/// </summary>
public class CarCamera : MonoBehaviour
{
    public Transform playerCar;
    public float distance = 10f;
    public float height = 5f;

    void LateUpdate()
    {
        if (playerCar == null)
        {
            return;
        }
        transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
        transform.LookAt(playerCar);
    }
}
