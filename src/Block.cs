using UnityEngine;

/// <summary>
/// Holds four border objects that are only switched on one at a time and all switched off together.
/// </summary>
public class Block : MonoBehaviour
{
    public GameObject bordersZLow;
    public GameObject bordersXLow;
    public GameObject bordersZHeight;
    public GameObject bordersXHeight;

    public Vector2 size = new Vector2(1, 1);

    public void EnabledBordersZLow(){
        bordersZLow.SetActive(true);
    }
    public void EnabledBordersXLow(){
        bordersXLow.SetActive(true);
    }
    public void EnabledBordersZHight(){
        bordersZHeight.SetActive(true);
    }
    public void EnabledBordersXHight(){
        bordersXHeight.SetActive(true);
    }

    /// <summary>
    /// Turns all four borders off, so each of the four fields must be assigned or this throws.
    /// </summary>
    public void DisabledAllBorders(){
        bordersZLow.SetActive(false);
        bordersXLow.SetActive(false);
        bordersZHeight.SetActive(false);
        bordersXHeight.SetActive(false);
    }
}
