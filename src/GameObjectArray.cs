/*
 * Serializable holder for a single array of GameObjects, so it can be stored as a field.
 */
using UnityEngine;

[System.Serializable]
public class GameObjectArray  {

    public GameObject[] objects;

}
