using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Editor helper: run Find from the component's context menu to log every GameObject whose layer
/// name equals NeedLayer.
/// </summary>
public class LayerFinder : MonoBehaviour {
    private Dictionary<string, List<string>> ObjOnLayer; // <слой объекта, список объектов>
    public string NeedLayer;
    [ContextMenu("Find")]
    void Find () {
            ObjOnLayer = new Dictionary<string, List<string>>();
            // FindObjectsOfTypeAll also returns inactive objects, prefabs and other loaded assets,
            // not only scene objects.
            var objs = Object.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
            var hierarchy = new string[objs.Length];
            int i = 0;
 
            foreach (GameObject obj in objs) { //formats the"Tree" who said who is parent
                Transform tr = obj.transform;
                var Layer = LayerMask.LayerToName(obj.layer);
                while (tr != null) {
                    // Builds the path leaf-first, e.g. a Wheel under Car under Root gives
                    // "Wheel/Car/Root/"; the first += appends to a null entry, which acts as
                    // empty.
                    hierarchy[i] += string.Format("{0}/", tr.name);
                    tr = tr.parent;
                }
                // Layers with no name give an empty string from LayerToName, so they share one
                // key.
                if (!ObjOnLayer.ContainsKey(Layer)) { //If not exist we create a new key 
                    ObjOnLayer[Layer] = new List<string>(); 
                }
                ObjOnLayer[Layer].Add(hierarchy[i]);
                i++;
                }
            //here we show all results as string, because is a Help function for debug
            if (ObjOnLayer.ContainsKey(NeedLayer)) {
                var allResults = string.Join("\n", ObjOnLayer[NeedLayer].ToArray());
                Debug.Log(allResults);
            } else {
                // Also reached when NeedLayer is unset or names a layer that no object uses.
                Debug.LogErrorFormat(" Key \"{0}\" Not Found in Objects", NeedLayer);
            }
        }
}
