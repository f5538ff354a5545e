using UnityEngine;

/// <summary>
/// A debris cube: some seconds after it is placed it hides and goes back to the pool.
/// </summary>
public class CubeDest : MonoBehaviour
{
    public void DestSec(float seconds)
    {
        Invoke("BackToPool", seconds);
    }

    void BackToPool()
    {
        CubeManager.Instance.liveCube.Remove(gameObject);
        CubeManager.Instance.UnActiveCube.Add(gameObject);
        gameObject.SetActive(false);
    }
}
