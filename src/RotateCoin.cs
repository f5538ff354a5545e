using UnityEngine;

public class RotateCoin : MonoBehaviour
{
    public float speed = 20;
    /// <summary>
    /// way is not read, so rotation is always around Y.
    /// </summary>
    public whichWayToRotate way;

    Vector3 tempV3;

    private void Start()
    {

    }

    private void LateUpdate()
    {
        // Rotation speed is in degrees per second and does not depend on frame rate.
        tempV3 = Vector3.up * Time.deltaTime * speed;
        
        transform.Rotate(tempV3);
    }

    public enum whichWayToRotate
    {
        AroundX,
        AroundY,
        AroundZ
    }

    /// <summary>
    /// Unity does not call these by name, since its messages are OnBecameInvisible and
    /// OnBecameVisible.
    /// </summary>
    private void OnBecomeInvisivle()
    {
        Debug.Log(gameObject.name);
        enabled = false;
    }
    private void OnBecomeVisible()
    {
        Debug.Log(gameObject.name);
        enabled = true;
    }
}
