/*
 * Color choices for one car. Each entry pairs a preview swatch color with the mesh shown for that
 * color.
 */
using UnityEngine;

[System.Serializable]
public class ColorInfo{
    public Color color;
    public Mesh mesh;
}

[System.Serializable]
public class ColorInfoArray : MonoBehaviour {

    public ColorInfo[] colorInfos;
	
}
