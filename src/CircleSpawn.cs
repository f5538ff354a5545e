/*
 * Editor tool that lays out empty child points evenly on a flat circle around this object. It
 * first destroys the points it made on the previous run.
 */
using UnityEngine;
using System.Collections.Generic;

public class CircleSpawn : MonoBehaviour {
    List<GameObject> objects = new List<GameObject>();
    public int numberOfObjects = 20;
    public float radius = 5f;


    [ContextMenu("Spawn")]
    private void Spawn(){
        foreach (GameObject go in objects)
        {
            DestroyImmediate(go);
        }
        objects.Clear();
        // A blank template is cloned once per point and destroyed after the loop.
        GameObject point = new GameObject();
        for (int i = 0; i < numberOfObjects; i++)
        {
            // The angle step is 2π/numberOfObjects; with 20 points that is 18°, so point 5 sits at
            // 90°, which is (0, 0, radius).
            float angle = i * Mathf.PI * 2 / numberOfObjects;

            Vector3 pos = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius;
            GameObject go = Instantiate<GameObject>(point, pos, Quaternion.identity);
            objects.Add(go);
            go.name = "point" + i;
            Transform goTransform = go.transform;
            goTransform.parent = transform;
            // Every point turns toward the same spot: radius units along -X from this object's
            // position.
            goTransform.LookAt(transform.position - Vector3.right * radius);
        }
        DestroyImmediate(point);
    }

}
