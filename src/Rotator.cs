using UnityEngine;

public class Rotator : MonoBehaviour {
    /// <summary>
    /// Hides Component.transform and is cached in Awake.
    /// </summary>
    Transform transform;
    private Vector3 tempRotation;
    public float rotationSpeed = 10.0f;

	// Use this for initialization
	void Awake () {
        transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
        tempRotation = transform.localEulerAngles;
        // Degrees per second, independent of frame rate. At 10, one full turn takes 36 s.
        tempRotation.y += rotationSpeed * Time.deltaTime;

        transform.localEulerAngles = tempRotation;
    }
}
